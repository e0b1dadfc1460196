namespace BELVANIA.Forms
{
    partial class frmProductLayout
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProductLayout));
            this.lvwProducts = new System.Windows.Forms.ListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnProduct25 = new System.Windows.Forms.Button();
            this.btnProduct24 = new System.Windows.Forms.Button();
            this.btnProduct23 = new System.Windows.Forms.Button();
            this.btnProduct22 = new System.Windows.Forms.Button();
            this.btnProduct21 = new System.Windows.Forms.Button();
            this.btnProduct1 = new System.Windows.Forms.Button();
            this.btnProduct7 = new System.Windows.Forms.Button();
            this.btnProduct13 = new System.Windows.Forms.Button();
            this.btnProduct19 = new System.Windows.Forms.Button();
            this.btnProduct3 = new System.Windows.Forms.Button();
            this.btnProduct9 = new System.Windows.Forms.Button();
            this.btnProduct15 = new System.Windows.Forms.Button();
            this.btnProduct2 = new System.Windows.Forms.Button();
            this.btnProduct8 = new System.Windows.Forms.Button();
            this.btnProduct14 = new System.Windows.Forms.Button();
            this.btnProduct20 = new System.Windows.Forms.Button();
            this.btnProduct5 = new System.Windows.Forms.Button();
            this.btnProduct11 = new System.Windows.Forms.Button();
            this.btnProduct17 = new System.Windows.Forms.Button();
            this.btnProduct4 = new System.Windows.Forms.Button();
            this.btnProduct10 = new System.Windows.Forms.Button();
            this.btnProduct16 = new System.Windows.Forms.Button();
            this.btnProduct6 = new System.Windows.Forms.Button();
            this.btnProduct12 = new System.Windows.Forms.Button();
            this.btnProduct18 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSetBackColor = new System.Windows.Forms.Button();
            this.btnClearPage = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.cbCurrentPageIndex = new System.Windows.Forms.ComboBox();
            this.lblPageCount = new System.Windows.Forms.Label();
            this.btnFirstPage = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnGoPage = new System.Windows.Forms.Button();
            this.btnLastPage = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnAutoLayout = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvwProducts
            // 
            resources.ApplyResources(this.lvwProducts, "lvwProducts");
            this.lvwProducts.MultiSelect = false;
            this.lvwProducts.Name = "lvwProducts";
            this.lvwProducts.UseCompatibleStateImageBehavior = false;
            this.lvwProducts.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvwProducts_ItemDrag);
            // 
            // panel1
            // 
            this.panel1.AllowDrop = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnProduct25);
            this.panel1.Controls.Add(this.btnProduct24);
            this.panel1.Controls.Add(this.btnProduct23);
            this.panel1.Controls.Add(this.btnProduct22);
            this.panel1.Controls.Add(this.btnProduct21);
            this.panel1.Controls.Add(this.btnProduct1);
            this.panel1.Controls.Add(this.btnProduct7);
            this.panel1.Controls.Add(this.btnProduct13);
            this.panel1.Controls.Add(this.btnProduct19);
            this.panel1.Controls.Add(this.btnProduct3);
            this.panel1.Controls.Add(this.btnProduct9);
            this.panel1.Controls.Add(this.btnProduct15);
            this.panel1.Controls.Add(this.btnProduct2);
            this.panel1.Controls.Add(this.btnProduct8);
            this.panel1.Controls.Add(this.btnProduct14);
            this.panel1.Controls.Add(this.btnProduct20);
            this.panel1.Controls.Add(this.btnProduct5);
            this.panel1.Controls.Add(this.btnProduct11);
            this.panel1.Controls.Add(this.btnProduct17);
            this.panel1.Controls.Add(this.btnProduct4);
            this.panel1.Controls.Add(this.btnProduct10);
            this.panel1.Controls.Add(this.btnProduct16);
            this.panel1.Controls.Add(this.btnProduct6);
            this.panel1.Controls.Add(this.btnProduct12);
            this.panel1.Controls.Add(this.btnProduct18);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnProduct25
            // 
            this.btnProduct25.AllowDrop = true;
            resources.ApplyResources(this.btnProduct25, "btnProduct25");
            this.btnProduct25.Name = "btnProduct25";
            this.btnProduct25.UseVisualStyleBackColor = true;
            this.btnProduct25.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct25.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct25.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct25.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct24
            // 
            this.btnProduct24.AllowDrop = true;
            resources.ApplyResources(this.btnProduct24, "btnProduct24");
            this.btnProduct24.Name = "btnProduct24";
            this.btnProduct24.UseVisualStyleBackColor = true;
            this.btnProduct24.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct24.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct24.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct24.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct23
            // 
            this.btnProduct23.AllowDrop = true;
            resources.ApplyResources(this.btnProduct23, "btnProduct23");
            this.btnProduct23.Name = "btnProduct23";
            this.btnProduct23.UseVisualStyleBackColor = true;
            this.btnProduct23.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct23.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct23.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct23.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct22
            // 
            this.btnProduct22.AllowDrop = true;
            resources.ApplyResources(this.btnProduct22, "btnProduct22");
            this.btnProduct22.Name = "btnProduct22";
            this.btnProduct22.UseVisualStyleBackColor = true;
            this.btnProduct22.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct22.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct22.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct22.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct21
            // 
            this.btnProduct21.AllowDrop = true;
            resources.ApplyResources(this.btnProduct21, "btnProduct21");
            this.btnProduct21.Name = "btnProduct21";
            this.btnProduct21.UseVisualStyleBackColor = true;
            this.btnProduct21.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct21.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct21.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct21.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct1
            // 
            this.btnProduct1.AllowDrop = true;
            resources.ApplyResources(this.btnProduct1, "btnProduct1");
            this.btnProduct1.Name = "btnProduct1";
            this.toolTip.SetToolTip(this.btnProduct1, resources.GetString("btnProduct1.ToolTip"));
            this.btnProduct1.UseVisualStyleBackColor = true;
            this.btnProduct1.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct1.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct1.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct7
            // 
            this.btnProduct7.AllowDrop = true;
            resources.ApplyResources(this.btnProduct7, "btnProduct7");
            this.btnProduct7.Name = "btnProduct7";
            this.btnProduct7.UseVisualStyleBackColor = true;
            this.btnProduct7.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct7.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct7.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct13
            // 
            this.btnProduct13.AllowDrop = true;
            resources.ApplyResources(this.btnProduct13, "btnProduct13");
            this.btnProduct13.Name = "btnProduct13";
            this.toolTip.SetToolTip(this.btnProduct13, resources.GetString("btnProduct13.ToolTip"));
            this.btnProduct13.UseVisualStyleBackColor = true;
            this.btnProduct13.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct13.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct13.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct19
            // 
            this.btnProduct19.AllowDrop = true;
            resources.ApplyResources(this.btnProduct19, "btnProduct19");
            this.btnProduct19.Name = "btnProduct19";
            this.btnProduct19.UseVisualStyleBackColor = true;
            this.btnProduct19.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct19.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct19.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct19.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct3
            // 
            this.btnProduct3.AllowDrop = true;
            resources.ApplyResources(this.btnProduct3, "btnProduct3");
            this.btnProduct3.Name = "btnProduct3";
            this.btnProduct3.UseVisualStyleBackColor = true;
            this.btnProduct3.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct3.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct3.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct9
            // 
            this.btnProduct9.AllowDrop = true;
            resources.ApplyResources(this.btnProduct9, "btnProduct9");
            this.btnProduct9.Name = "btnProduct9";
            this.toolTip.SetToolTip(this.btnProduct9, resources.GetString("btnProduct9.ToolTip"));
            this.btnProduct9.UseVisualStyleBackColor = true;
            this.btnProduct9.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct9.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct9.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct15
            // 
            this.btnProduct15.AllowDrop = true;
            resources.ApplyResources(this.btnProduct15, "btnProduct15");
            this.btnProduct15.Name = "btnProduct15";
            this.btnProduct15.UseVisualStyleBackColor = true;
            this.btnProduct15.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct15.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct15.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct2
            // 
            this.btnProduct2.AllowDrop = true;
            resources.ApplyResources(this.btnProduct2, "btnProduct2");
            this.btnProduct2.Name = "btnProduct2";
            this.btnProduct2.UseVisualStyleBackColor = true;
            this.btnProduct2.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct2.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct2.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct8
            // 
            this.btnProduct8.AllowDrop = true;
            resources.ApplyResources(this.btnProduct8, "btnProduct8");
            this.btnProduct8.Name = "btnProduct8";
            this.btnProduct8.UseVisualStyleBackColor = true;
            this.btnProduct8.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct8.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct8.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct14
            // 
            this.btnProduct14.AllowDrop = true;
            resources.ApplyResources(this.btnProduct14, "btnProduct14");
            this.btnProduct14.Name = "btnProduct14";
            this.btnProduct14.UseVisualStyleBackColor = true;
            this.btnProduct14.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct14.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct14.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct20
            // 
            this.btnProduct20.AllowDrop = true;
            resources.ApplyResources(this.btnProduct20, "btnProduct20");
            this.btnProduct20.Name = "btnProduct20";
            this.btnProduct20.UseVisualStyleBackColor = true;
            this.btnProduct20.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct20.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct20.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct20.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct5
            // 
            this.btnProduct5.AllowDrop = true;
            resources.ApplyResources(this.btnProduct5, "btnProduct5");
            this.btnProduct5.Name = "btnProduct5";
            this.toolTip.SetToolTip(this.btnProduct5, resources.GetString("btnProduct5.ToolTip"));
            this.btnProduct5.UseVisualStyleBackColor = true;
            this.btnProduct5.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct5.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct5.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct11
            // 
            this.btnProduct11.AllowDrop = true;
            resources.ApplyResources(this.btnProduct11, "btnProduct11");
            this.btnProduct11.Name = "btnProduct11";
            this.btnProduct11.UseVisualStyleBackColor = true;
            this.btnProduct11.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct11.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct11.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct17
            // 
            this.btnProduct17.AllowDrop = true;
            resources.ApplyResources(this.btnProduct17, "btnProduct17");
            this.btnProduct17.Name = "btnProduct17";
            this.toolTip.SetToolTip(this.btnProduct17, resources.GetString("btnProduct17.ToolTip"));
            this.btnProduct17.UseVisualStyleBackColor = true;
            this.btnProduct17.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct17.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct17.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct17.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct4
            // 
            this.btnProduct4.AllowDrop = true;
            resources.ApplyResources(this.btnProduct4, "btnProduct4");
            this.btnProduct4.Name = "btnProduct4";
            this.btnProduct4.UseVisualStyleBackColor = true;
            this.btnProduct4.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct4.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct4.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct10
            // 
            this.btnProduct10.AllowDrop = true;
            resources.ApplyResources(this.btnProduct10, "btnProduct10");
            this.btnProduct10.Name = "btnProduct10";
            this.btnProduct10.UseVisualStyleBackColor = true;
            this.btnProduct10.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct10.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct10.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct16
            // 
            this.btnProduct16.AllowDrop = true;
            resources.ApplyResources(this.btnProduct16, "btnProduct16");
            this.btnProduct16.Name = "btnProduct16";
            this.btnProduct16.UseVisualStyleBackColor = true;
            this.btnProduct16.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct16.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct16.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct6
            // 
            this.btnProduct6.AllowDrop = true;
            resources.ApplyResources(this.btnProduct6, "btnProduct6");
            this.btnProduct6.Name = "btnProduct6";
            this.btnProduct6.UseVisualStyleBackColor = true;
            this.btnProduct6.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct6.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct6.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct12
            // 
            this.btnProduct12.AllowDrop = true;
            resources.ApplyResources(this.btnProduct12, "btnProduct12");
            this.btnProduct12.Name = "btnProduct12";
            this.btnProduct12.UseVisualStyleBackColor = true;
            this.btnProduct12.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct12.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct12.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // btnProduct18
            // 
            this.btnProduct18.AllowDrop = true;
            resources.ApplyResources(this.btnProduct18, "btnProduct18");
            this.btnProduct18.Name = "btnProduct18";
            this.btnProduct18.UseVisualStyleBackColor = true;
            this.btnProduct18.Click += new System.EventHandler(this.productButtons_Click);
            this.btnProduct18.DragDrop += new System.Windows.Forms.DragEventHandler(this.productButtons_DragDrop);
            this.btnProduct18.DragEnter += new System.Windows.Forms.DragEventHandler(this.productButtons_DragEnter);
            this.btnProduct18.MouseDown += new System.Windows.Forms.MouseEventHandler(this.productButtons_DoubleClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnAutoLayout);
            this.groupBox1.Controls.Add(this.btnSetBackColor);
            this.groupBox1.Controls.Add(this.btnClearPage);
            this.groupBox1.Controls.Add(this.btnClear);
            this.groupBox1.Controls.Add(this.cbCurrentPageIndex);
            this.groupBox1.Controls.Add(this.lblPageCount);
            this.groupBox1.Controls.Add(this.btnFirstPage);
            this.groupBox1.Controls.Add(this.btnBack);
            this.groupBox1.Controls.Add(this.btnNext);
            this.groupBox1.Controls.Add(this.btnGoPage);
            this.groupBox1.Controls.Add(this.btnLastPage);
            this.groupBox1.Controls.Add(this.panel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnSetBackColor
            // 
            resources.ApplyResources(this.btnSetBackColor, "btnSetBackColor");
            this.btnSetBackColor.Name = "btnSetBackColor";
            this.toolTip.SetToolTip(this.btnSetBackColor, resources.GetString("btnSetBackColor.ToolTip"));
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
            // cbCurrentPageIndex
            // 
            this.cbCurrentPageIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbCurrentPageIndex, "cbCurrentPageIndex");
            this.cbCurrentPageIndex.FormattingEnabled = true;
            this.cbCurrentPageIndex.Name = "cbCurrentPageIndex";
            // 
            // lblPageCount
            // 
            resources.ApplyResources(this.lblPageCount, "lblPageCount");
            this.lblPageCount.Name = "lblPageCount";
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
            // btnAutoLayout
            // 
            resources.ApplyResources(this.btnAutoLayout, "btnAutoLayout");
            this.btnAutoLayout.Name = "btnAutoLayout";
            this.btnAutoLayout.UseVisualStyleBackColor = true;
            this.btnAutoLayout.Click += new System.EventHandler(this.btnAutoLayout_Click);
            // 
            // frmProductLayout
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvwProducts);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProductLayout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ProductLayoutForm_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvwProducts;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnProduct1;
        private System.Windows.Forms.Button btnProduct7;
        private System.Windows.Forms.Button btnProduct13;
        private System.Windows.Forms.Button btnProduct3;
        private System.Windows.Forms.Button btnProduct9;
        private System.Windows.Forms.Button btnProduct15;
        private System.Windows.Forms.Button btnProduct2;
        private System.Windows.Forms.Button btnProduct8;
        private System.Windows.Forms.Button btnProduct14;
        private System.Windows.Forms.Button btnProduct5;
        private System.Windows.Forms.Button btnProduct11;
        private System.Windows.Forms.Button btnProduct4;
        private System.Windows.Forms.Button btnProduct10;
        private System.Windows.Forms.Button btnProduct16;
        private System.Windows.Forms.Button btnProduct6;
        private System.Windows.Forms.Button btnProduct12;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cbCurrentPageIndex;
        private System.Windows.Forms.Label lblPageCount;
        private System.Windows.Forms.Button btnFirstPage;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnGoPage;
        private System.Windows.Forms.Button btnLastPage;
        private System.Windows.Forms.Button btnSetBackColor;
        private System.Windows.Forms.Button btnClearPage;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnProduct19;
        private System.Windows.Forms.Button btnProduct20;
        private System.Windows.Forms.Button btnProduct17;
        private System.Windows.Forms.Button btnProduct18;
        private System.Windows.Forms.Button btnProduct25;
        private System.Windows.Forms.Button btnProduct24;
        private System.Windows.Forms.Button btnProduct23;
        private System.Windows.Forms.Button btnProduct22;
        private System.Windows.Forms.Button btnProduct21;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnAutoLayout;
    }
}
