namespace BELVANIA.Forms
{
    partial class mcSubFormProductGroup
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mcSubFormProductGroup));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnDeleteCategory = new System.Windows.Forms.Button();
            this.btnEditCategory = new System.Windows.Forms.Button();
            this.btnNewCategory = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.gpCategoryDetails = new System.Windows.Forms.GroupBox();
            this.txtCategoryDesc = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCategoryName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCategoryID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbCurrentPageIndex = new System.Windows.Forms.ComboBox();
            this.btnSetBackColor = new System.Windows.Forms.Button();
            this.btnClearPage = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.lblPageCount = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCategory20 = new System.Windows.Forms.Button();
            this.btnCategory15 = new System.Windows.Forms.Button();
            this.btnCategory10 = new System.Windows.Forms.Button();
            this.btnCategory5 = new System.Windows.Forms.Button();
            this.btnCategory1 = new System.Windows.Forms.Button();
            this.btnCategory18 = new System.Windows.Forms.Button();
            this.btnCategory3 = new System.Windows.Forms.Button();
            this.btnCategory12 = new System.Windows.Forms.Button();
            this.btnCategory14 = new System.Windows.Forms.Button();
            this.btnCategory6 = new System.Windows.Forms.Button();
            this.btnCategory9 = new System.Windows.Forms.Button();
            this.btnCategory8 = new System.Windows.Forms.Button();
            this.btnCategory16 = new System.Windows.Forms.Button();
            this.btnCategory17 = new System.Windows.Forms.Button();
            this.btnCategory2 = new System.Windows.Forms.Button();
            this.btnCategory7 = new System.Windows.Forms.Button();
            this.btnCategory11 = new System.Windows.Forms.Button();
            this.btnCategory13 = new System.Windows.Forms.Button();
            this.btnCategory4 = new System.Windows.Forms.Button();
            this.btnCategory19 = new System.Windows.Forms.Button();
            this.btnFirstPage = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnGoPage = new System.Windows.Forms.Button();
            this.btnLastPage = new System.Windows.Forms.Button();
            this.tvwProductCategory = new System.Windows.Forms.TreeView();
            this.groupBox1.SuspendLayout();
            this.gpCategoryDetails.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnDeleteCategory);
            this.groupBox1.Controls.Add(this.btnEditCategory);
            this.groupBox1.Controls.Add(this.btnNewCategory);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.gpCategoryDetails);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.tvwProductCategory);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnDeleteCategory
            // 
            resources.ApplyResources(this.btnDeleteCategory, "btnDeleteCategory");
            this.btnDeleteCategory.Name = "btnDeleteCategory";
            this.btnDeleteCategory.UseVisualStyleBackColor = true;
            this.btnDeleteCategory.Click += new System.EventHandler(this.btnDeleteCategory_Click);
            // 
            // btnEditCategory
            // 
            resources.ApplyResources(this.btnEditCategory, "btnEditCategory");
            this.btnEditCategory.Name = "btnEditCategory";
            this.btnEditCategory.UseVisualStyleBackColor = true;
            this.btnEditCategory.Click += new System.EventHandler(this.btnEditCategory_Click);
            // 
            // btnNewCategory
            // 
            resources.ApplyResources(this.btnNewCategory, "btnNewCategory");
            this.btnNewCategory.Name = "btnNewCategory";
            this.btnNewCategory.UseVisualStyleBackColor = true;
            this.btnNewCategory.Click += new System.EventHandler(this.btnNewCategory_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gpCategoryDetails
            // 
            resources.ApplyResources(this.gpCategoryDetails, "gpCategoryDetails");
            this.gpCategoryDetails.Controls.Add(this.txtCategoryDesc);
            this.gpCategoryDetails.Controls.Add(this.label4);
            this.gpCategoryDetails.Controls.Add(this.txtCategoryName);
            this.gpCategoryDetails.Controls.Add(this.label3);
            this.gpCategoryDetails.Controls.Add(this.txtCategoryID);
            this.gpCategoryDetails.Controls.Add(this.label2);
            this.gpCategoryDetails.Name = "gpCategoryDetails";
            this.gpCategoryDetails.TabStop = false;
            // 
            // txtCategoryDesc
            // 
            resources.ApplyResources(this.txtCategoryDesc, "txtCategoryDesc");
            this.txtCategoryDesc.Name = "txtCategoryDesc";
            this.txtCategoryDesc.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtCategoryName
            // 
            resources.ApplyResources(this.txtCategoryName, "txtCategoryName");
            this.txtCategoryName.Name = "txtCategoryName";
            this.txtCategoryName.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtCategoryID
            // 
            resources.ApplyResources(this.txtCategoryID, "txtCategoryID");
            this.txtCategoryID.Name = "txtCategoryID";
            this.txtCategoryID.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.cbCurrentPageIndex);
            this.groupBox2.Controls.Add(this.btnSetBackColor);
            this.groupBox2.Controls.Add(this.btnClearPage);
            this.groupBox2.Controls.Add(this.btnClear);
            this.groupBox2.Controls.Add(this.lblPageCount);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.btnFirstPage);
            this.groupBox2.Controls.Add(this.btnBack);
            this.groupBox2.Controls.Add(this.btnNext);
            this.groupBox2.Controls.Add(this.btnGoPage);
            this.groupBox2.Controls.Add(this.btnLastPage);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // cbCurrentPageIndex
            // 
            this.cbCurrentPageIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbCurrentPageIndex, "cbCurrentPageIndex");
            this.cbCurrentPageIndex.FormattingEnabled = true;
            this.cbCurrentPageIndex.Name = "cbCurrentPageIndex";
            // 
            // btnSetBackColor
            // 
            resources.ApplyResources(this.btnSetBackColor, "btnSetBackColor");
            this.btnSetBackColor.Name = "btnSetBackColor";
            this.btnSetBackColor.UseVisualStyleBackColor = true;
            this.btnSetBackColor.Click += new System.EventHandler(this.btnSetBackColor_Click);
            // 
            // btnClearPage
            // 
            resources.ApplyResources(this.btnClearPage, "btnClearPage");
            this.btnClearPage.Name = "btnClearPage";
            this.btnClearPage.UseVisualStyleBackColor = true;
            this.btnClearPage.Click += new System.EventHandler(this.btnClearPage_Click);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lblPageCount
            // 
            resources.ApplyResources(this.lblPageCount, "lblPageCount");
            this.lblPageCount.Name = "lblPageCount";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnCategory20);
            this.panel1.Controls.Add(this.btnCategory15);
            this.panel1.Controls.Add(this.btnCategory10);
            this.panel1.Controls.Add(this.btnCategory5);
            this.panel1.Controls.Add(this.btnCategory1);
            this.panel1.Controls.Add(this.btnCategory18);
            this.panel1.Controls.Add(this.btnCategory3);
            this.panel1.Controls.Add(this.btnCategory12);
            this.panel1.Controls.Add(this.btnCategory14);
            this.panel1.Controls.Add(this.btnCategory6);
            this.panel1.Controls.Add(this.btnCategory9);
            this.panel1.Controls.Add(this.btnCategory8);
            this.panel1.Controls.Add(this.btnCategory16);
            this.panel1.Controls.Add(this.btnCategory17);
            this.panel1.Controls.Add(this.btnCategory2);
            this.panel1.Controls.Add(this.btnCategory7);
            this.panel1.Controls.Add(this.btnCategory11);
            this.panel1.Controls.Add(this.btnCategory13);
            this.panel1.Controls.Add(this.btnCategory4);
            this.panel1.Controls.Add(this.btnCategory19);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnCategory20
            // 
            this.btnCategory20.AllowDrop = true;
            resources.ApplyResources(this.btnCategory20, "btnCategory20");
            this.btnCategory20.Name = "btnCategory20";
            this.btnCategory20.UseVisualStyleBackColor = true;
            this.btnCategory20.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory20.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory20.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory20.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory15
            // 
            this.btnCategory15.AllowDrop = true;
            resources.ApplyResources(this.btnCategory15, "btnCategory15");
            this.btnCategory15.Name = "btnCategory15";
            this.btnCategory15.UseVisualStyleBackColor = true;
            this.btnCategory15.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory15.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory15.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory10
            // 
            this.btnCategory10.AllowDrop = true;
            resources.ApplyResources(this.btnCategory10, "btnCategory10");
            this.btnCategory10.Name = "btnCategory10";
            this.btnCategory10.UseVisualStyleBackColor = true;
            this.btnCategory10.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory10.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory10.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory5
            // 
            this.btnCategory5.AllowDrop = true;
            resources.ApplyResources(this.btnCategory5, "btnCategory5");
            this.btnCategory5.Name = "btnCategory5";
            this.btnCategory5.UseVisualStyleBackColor = true;
            this.btnCategory5.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory5.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory5.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory1
            // 
            this.btnCategory1.AllowDrop = true;
            resources.ApplyResources(this.btnCategory1, "btnCategory1");
            this.btnCategory1.Name = "btnCategory1";
            this.btnCategory1.UseVisualStyleBackColor = true;
            this.btnCategory1.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory1.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory1.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory18
            // 
            this.btnCategory18.AllowDrop = true;
            resources.ApplyResources(this.btnCategory18, "btnCategory18");
            this.btnCategory18.Name = "btnCategory18";
            this.btnCategory18.UseVisualStyleBackColor = true;
            this.btnCategory18.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory18.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory18.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory18.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory3
            // 
            this.btnCategory3.AllowDrop = true;
            resources.ApplyResources(this.btnCategory3, "btnCategory3");
            this.btnCategory3.Name = "btnCategory3";
            this.btnCategory3.UseVisualStyleBackColor = true;
            this.btnCategory3.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory3.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory3.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory12
            // 
            this.btnCategory12.AllowDrop = true;
            resources.ApplyResources(this.btnCategory12, "btnCategory12");
            this.btnCategory12.Name = "btnCategory12";
            this.btnCategory12.UseVisualStyleBackColor = false;
            this.btnCategory12.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory12.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory12.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory14
            // 
            this.btnCategory14.AllowDrop = true;
            resources.ApplyResources(this.btnCategory14, "btnCategory14");
            this.btnCategory14.Name = "btnCategory14";
            this.btnCategory14.UseVisualStyleBackColor = true;
            this.btnCategory14.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory14.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory14.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory6
            // 
            this.btnCategory6.AllowDrop = true;
            resources.ApplyResources(this.btnCategory6, "btnCategory6");
            this.btnCategory6.Name = "btnCategory6";
            this.btnCategory6.UseVisualStyleBackColor = true;
            this.btnCategory6.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory6.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory6.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory9
            // 
            this.btnCategory9.AllowDrop = true;
            resources.ApplyResources(this.btnCategory9, "btnCategory9");
            this.btnCategory9.Name = "btnCategory9";
            this.btnCategory9.UseVisualStyleBackColor = true;
            this.btnCategory9.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory9.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory9.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory8
            // 
            this.btnCategory8.AllowDrop = true;
            resources.ApplyResources(this.btnCategory8, "btnCategory8");
            this.btnCategory8.Name = "btnCategory8";
            this.btnCategory8.UseVisualStyleBackColor = true;
            this.btnCategory8.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory8.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory8.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory16
            // 
            this.btnCategory16.AllowDrop = true;
            resources.ApplyResources(this.btnCategory16, "btnCategory16");
            this.btnCategory16.Name = "btnCategory16";
            this.btnCategory16.UseVisualStyleBackColor = true;
            this.btnCategory16.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory16.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory16.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory17
            // 
            this.btnCategory17.AllowDrop = true;
            resources.ApplyResources(this.btnCategory17, "btnCategory17");
            this.btnCategory17.Name = "btnCategory17";
            this.btnCategory17.UseVisualStyleBackColor = true;
            this.btnCategory17.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory17.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory17.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory17.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory2
            // 
            this.btnCategory2.AllowDrop = true;
            resources.ApplyResources(this.btnCategory2, "btnCategory2");
            this.btnCategory2.Name = "btnCategory2";
            this.btnCategory2.UseVisualStyleBackColor = true;
            this.btnCategory2.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory2.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory2.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory7
            // 
            this.btnCategory7.AllowDrop = true;
            resources.ApplyResources(this.btnCategory7, "btnCategory7");
            this.btnCategory7.Name = "btnCategory7";
            this.btnCategory7.UseVisualStyleBackColor = true;
            this.btnCategory7.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory7.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory7.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory11
            // 
            this.btnCategory11.AllowDrop = true;
            resources.ApplyResources(this.btnCategory11, "btnCategory11");
            this.btnCategory11.Name = "btnCategory11";
            this.btnCategory11.UseVisualStyleBackColor = true;
            this.btnCategory11.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory11.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory11.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory13
            // 
            this.btnCategory13.AllowDrop = true;
            resources.ApplyResources(this.btnCategory13, "btnCategory13");
            this.btnCategory13.Name = "btnCategory13";
            this.btnCategory13.UseVisualStyleBackColor = true;
            this.btnCategory13.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory13.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory13.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory4
            // 
            this.btnCategory4.AllowDrop = true;
            resources.ApplyResources(this.btnCategory4, "btnCategory4");
            this.btnCategory4.Name = "btnCategory4";
            this.btnCategory4.UseVisualStyleBackColor = true;
            this.btnCategory4.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory4.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory4.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnCategory19
            // 
            this.btnCategory19.AllowDrop = true;
            resources.ApplyResources(this.btnCategory19, "btnCategory19");
            this.btnCategory19.Name = "btnCategory19";
            this.btnCategory19.UseVisualStyleBackColor = true;
            this.btnCategory19.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory19.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory19.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            this.btnCategory19.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            // 
            // btnFirstPage
            // 
            resources.ApplyResources(this.btnFirstPage, "btnFirstPage");
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.UseVisualStyleBackColor = true;
            this.btnFirstPage.Click += new System.EventHandler(this.btnFirstPage_Click);
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnGoPage
            // 
            resources.ApplyResources(this.btnGoPage, "btnGoPage");
            this.btnGoPage.Name = "btnGoPage";
            this.btnGoPage.UseVisualStyleBackColor = true;
            this.btnGoPage.Click += new System.EventHandler(this.btnGoPage_Click);
            // 
            // btnLastPage
            // 
            resources.ApplyResources(this.btnLastPage, "btnLastPage");
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.UseVisualStyleBackColor = true;
            this.btnLastPage.Click += new System.EventHandler(this.btnLastPage_Click);
            // 
            // tvwProductCategory
            // 
            resources.ApplyResources(this.tvwProductCategory, "tvwProductCategory");
            this.tvwProductCategory.Name = "tvwProductCategory";
            this.tvwProductCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwProductCategory_AfterSelect);
            this.tvwProductCategory.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvwProductCategory_BeforeSelect);
            this.tvwProductCategory.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvwProductCategory_ItemDrag);
            // 
            // mcSubFormProductGroup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mcSubFormCategory";
            this.Load += new System.EventHandler(this.mcSubFormProductGroup_Load);
            this.groupBox1.ResumeLayout(false);
            this.gpCategoryDetails.ResumeLayout(false);
            this.gpCategoryDetails.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView tvwProductCategory;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gpCategoryDetails;
        private System.Windows.Forms.TextBox txtCategoryName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCategoryID;
        private System.Windows.Forms.Button btnNewCategory;
        private System.Windows.Forms.Button btnDeleteCategory;
        private System.Windows.Forms.Button btnEditCategory;
        private System.Windows.Forms.Button btnCategory1;
        private System.Windows.Forms.Button btnCategory7;
        private System.Windows.Forms.Button btnCategory13;
        private System.Windows.Forms.Button btnCategory19;
        private System.Windows.Forms.Button btnCategory2;
        private System.Windows.Forms.Button btnCategory8;
        private System.Windows.Forms.Button btnCategory14;
        private System.Windows.Forms.Button btnCategory3;
        private System.Windows.Forms.Button btnCategory9;
        private System.Windows.Forms.Button btnCategory16;
        private System.Windows.Forms.Button btnCategory4;
        private System.Windows.Forms.Button btnCategory11;
        private System.Windows.Forms.Button btnCategory17;
        private System.Windows.Forms.Button btnCategory6;
        private System.Windows.Forms.Button btnCategory12;
        private System.Windows.Forms.Button btnCategory18;
        private System.Windows.Forms.Button btnFirstPage;
        private System.Windows.Forms.Button btnLastPage;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblPageCount;
        private System.Windows.Forms.Button btnGoPage;
        private System.Windows.Forms.Button btnClearPage;
        private System.Windows.Forms.Button btnSetBackColor;
        private System.Windows.Forms.ComboBox cbCurrentPageIndex;
        private System.Windows.Forms.TextBox txtCategoryDesc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnCategory20;
        private System.Windows.Forms.Button btnCategory15;
        private System.Windows.Forms.Button btnCategory10;
        private System.Windows.Forms.Button btnCategory5;
    }
}
