namespace BELVANIA
{
    partial class POSFormFull
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.myCommandButtonNET1 = new Namtuk.MyCommandButtonNET();
            this.pnlDetail = new System.Windows.Forms.Panel();
            this.tPeople = new System.Windows.Forms.TextBox();
            this.tSalesUser = new System.Windows.Forms.TextBox();
            this.btnNuisQty = new System.Windows.Forms.Button();
            this.btnAddQty = new System.Windows.Forms.Button();
            this.tPriority = new System.Windows.Forms.TextBox();
            this.lblTotalAmount = new System.Windows.Forms.Label();
            this.lblSalesUser = new System.Windows.Forms.Label();
            this.lblPeople = new System.Windows.Forms.Label();
            this.lblTableTitle = new System.Windows.Forms.Label();
            this.dgv_detail = new System.Windows.Forms.DataGridView();
            this.ColumnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columntime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlOrder = new System.Windows.Forms.Panel();
            this.gbCategory2List = new System.Windows.Forms.GroupBox();
            this.pnlCategory2List = new System.Windows.Forms.Panel();
            this.gbCateList = new System.Windows.Forms.GroupBox();
            this.pnlCategoryList = new System.Windows.Forms.Panel();
            this.gbProductList = new System.Windows.Forms.GroupBox();
            this.pnlProductList = new System.Windows.Forms.Panel();
            this.pnlFunc = new System.Windows.Forms.Panel();
            this.pnlFuncOther = new System.Windows.Forms.Panel();
            this.pnlKeyBoard = new System.Windows.Forms.Panel();
            this.pnlDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_detail)).BeginInit();
            this.pnlOrder.SuspendLayout();
            this.gbCategory2List.SuspendLayout();
            this.gbCateList.SuspendLayout();
            this.gbProductList.SuspendLayout();
            this.SuspendLayout();
            // 
            // myCommandButtonNET1
            // 
            this.myCommandButtonNET1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.myCommandButtonNET1.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.myCommandButtonNET1.BackColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(209)))), ((int)(((byte)(239)))));
            this.myCommandButtonNET1.BackColorFocus = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.myCommandButtonNET1.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
            this.myCommandButtonNET1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myCommandButtonNET1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.myCommandButtonNET1.Depth = ((short)(2));
            this.myCommandButtonNET1.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.ecMouseDown;
            this.myCommandButtonNET1.DropDownPicture = null;
            this.myCommandButtonNET1.DropDownWidth = ((short)(18));
            this.myCommandButtonNET1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.myCommandButtonNET1.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.myCommandButtonNET1.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.myCommandButtonNET1.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.myCommandButtonNET1.ForeColorOver = System.Drawing.SystemColors.HotTrack;
            this.myCommandButtonNET1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.myCommandButtonNET1.Image = null;
            this.myCommandButtonNET1.ImageDisabled = null;
            this.myCommandButtonNET1.ImageDown = null;
            this.myCommandButtonNET1.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.ecImageEffectNormal;
            this.myCommandButtonNET1.ImageFocus = null;
            this.myCommandButtonNET1.ImageOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET1.ImageOver = null;
            this.myCommandButtonNET1.Location = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET1.Name = "myCommandButtonNET1";
            this.myCommandButtonNET1.Size = new System.Drawing.Size(115, 27);
            this.myCommandButtonNET1.TabIndex = 0;
            this.myCommandButtonNET1.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecTextEffectNormal;
            this.myCommandButtonNET1.TextEffectSize = ((float)(1));
            this.myCommandButtonNET1.TextFadeCycle = ((short)(-1));
            this.myCommandButtonNET1.TextFadeSpeed = ((short)(10));
            this.myCommandButtonNET1.TextOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET1.UseVisualStyleBackColor = false;
            // 
            // pnlDetail
            // 
            this.pnlDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDetail.Controls.Add(this.tPeople);
            this.pnlDetail.Controls.Add(this.tSalesUser);
            this.pnlDetail.Controls.Add(this.btnNuisQty);
            this.pnlDetail.Controls.Add(this.btnAddQty);
            this.pnlDetail.Controls.Add(this.tPriority);
            this.pnlDetail.Controls.Add(this.lblTotalAmount);
            this.pnlDetail.Controls.Add(this.lblSalesUser);
            this.pnlDetail.Controls.Add(this.lblPeople);
            this.pnlDetail.Controls.Add(this.lblTableTitle);
            this.pnlDetail.Controls.Add(this.dgv_detail);
            this.pnlDetail.Location = new System.Drawing.Point(6, 6);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(496, 513);
            this.pnlDetail.TabIndex = 0;
            // 
            // tPeople
            // 
            this.tPeople.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tPeople.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tPeople.Location = new System.Drawing.Point(233, 6);
            this.tPeople.Name = "tPeople";
            this.tPeople.Size = new System.Drawing.Size(69, 29);
            this.tPeople.TabIndex = 18;
            this.tPeople.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tPeople.Click += new System.EventHandler(this.tPeople_Click);
            this.tPeople.TextChanged += new System.EventHandler(this.tPeople_TextChanged);
            // 
            // tSalesUser
            // 
            this.tSalesUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tSalesUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tSalesUser.Location = new System.Drawing.Point(396, 6);
            this.tSalesUser.Name = "tSalesUser";
            this.tSalesUser.Size = new System.Drawing.Size(92, 29);
            this.tSalesUser.TabIndex = 17;
            this.tSalesUser.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tSalesUser.Click += new System.EventHandler(this.tSalesUser_Click);
            // 
            // btnNuisQty
            // 
            this.btnNuisQty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNuisQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNuisQty.Location = new System.Drawing.Point(424, 471);
            this.btnNuisQty.Name = "btnNuisQty";
            this.btnNuisQty.Size = new System.Drawing.Size(70, 40);
            this.btnNuisQty.TabIndex = 16;
            this.btnNuisQty.Text = "－";
            this.btnNuisQty.UseVisualStyleBackColor = true;
            this.btnNuisQty.Click += new System.EventHandler(this.btnNuisQty_Click);
            // 
            // btnAddQty
            // 
            this.btnAddQty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddQty.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnAddQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddQty.Location = new System.Drawing.Point(356, 471);
            this.btnAddQty.Name = "btnAddQty";
            this.btnAddQty.Size = new System.Drawing.Size(70, 40);
            this.btnAddQty.TabIndex = 15;
            this.btnAddQty.Text = "＋";
            this.btnAddQty.UseVisualStyleBackColor = true;
            this.btnAddQty.Click += new System.EventHandler(this.btnAddQty_Click);
            // 
            // tPriority
            // 
            this.tPriority.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tPriority.BackColor = System.Drawing.Color.White;
            this.tPriority.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tPriority.Location = new System.Drawing.Point(7, 48);
            this.tPriority.Name = "tPriority";
            this.tPriority.ReadOnly = true;
            this.tPriority.Size = new System.Drawing.Size(479, 26);
            this.tPriority.TabIndex = 8;
            this.tPriority.Text = "添加整单说明";
            this.tPriority.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tPriority.Click += new System.EventHandler(this.tPriority_Click);
            this.tPriority.Enter += new System.EventHandler(this.tPriority_Enter);
            // 
            // lblTotalAmount
            // 
            this.lblTotalAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalAmount.Location = new System.Drawing.Point(0, 473);
            this.lblTotalAmount.Name = "lblTotalAmount";
            this.lblTotalAmount.Size = new System.Drawing.Size(290, 34);
            this.lblTotalAmount.TabIndex = 7;
            this.lblTotalAmount.Text = "合计：123456789";
            this.lblTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSalesUser
            // 
            this.lblSalesUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSalesUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSalesUser.Location = new System.Drawing.Point(311, 4);
            this.lblSalesUser.Name = "lblSalesUser";
            this.lblSalesUser.Size = new System.Drawing.Size(82, 33);
            this.lblSalesUser.TabIndex = 5;
            this.lblSalesUser.Text = "定台人：";
            this.lblSalesUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPeople
            // 
            this.lblPeople.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPeople.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeople.Location = new System.Drawing.Point(178, 4);
            this.lblPeople.Name = "lblPeople";
            this.lblPeople.Size = new System.Drawing.Size(63, 33);
            this.lblPeople.TabIndex = 3;
            this.lblPeople.Text = "人数：";
            this.lblPeople.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTableTitle
            // 
            this.lblTableTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTableTitle.Location = new System.Drawing.Point(2, 4);
            this.lblTableTitle.Name = "lblTableTitle";
            this.lblTableTitle.Size = new System.Drawing.Size(170, 33);
            this.lblTableTitle.TabIndex = 1;
            this.lblTableTitle.Text = "台号：银泰厅";
            this.lblTableTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTableTitle.Click += new System.EventHandler(this.lblTableTitle_Click);
            // 
            // dgv_detail
            // 
            this.dgv_detail.AllowUserToAddRows = false;
            this.dgv_detail.AllowUserToDeleteRows = false;
            this.dgv_detail.AllowUserToResizeColumns = false;
            this.dgv_detail.AllowUserToResizeRows = false;
            this.dgv_detail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_detail.BackgroundColor = System.Drawing.Color.White;
            this.dgv_detail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_detail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgv_detail.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_detail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_detail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_detail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnID,
            this.ColumnProduct,
            this.ColumnPrice,
            this.ColumnQty,
            this.ColumnAmount,
            this.ColumnUser,
            this.Columntime});
            this.dgv_detail.GridColor = System.Drawing.Color.Gainsboro;
            this.dgv_detail.Location = new System.Drawing.Point(1, 79);
            this.dgv_detail.MultiSelect = false;
            this.dgv_detail.Name = "dgv_detail";
            this.dgv_detail.ReadOnly = true;
            this.dgv_detail.RowHeadersVisible = false;
            this.dgv_detail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_detail.Size = new System.Drawing.Size(492, 391);
            this.dgv_detail.TabIndex = 0;
            this.dgv_detail.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_detail_CellClick);
            // 
            // ColumnID
            // 
            this.ColumnID.HeaderText = "序号";
            this.ColumnID.Name = "ColumnID";
            this.ColumnID.ReadOnly = true;
            this.ColumnID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnID.Width = 40;
            // 
            // ColumnProduct
            // 
            this.ColumnProduct.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnProduct.HeaderText = "品名";
            this.ColumnProduct.Name = "ColumnProduct";
            this.ColumnProduct.ReadOnly = true;
            // 
            // ColumnPrice
            // 
            this.ColumnPrice.HeaderText = "价格";
            this.ColumnPrice.Name = "ColumnPrice";
            this.ColumnPrice.ReadOnly = true;
            this.ColumnPrice.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnPrice.Width = 50;
            // 
            // ColumnQty
            // 
            this.ColumnQty.HeaderText = "数量";
            this.ColumnQty.Name = "ColumnQty";
            this.ColumnQty.ReadOnly = true;
            this.ColumnQty.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnQty.Width = 50;
            // 
            // ColumnAmount
            // 
            this.ColumnAmount.HeaderText = "小计";
            this.ColumnAmount.Name = "ColumnAmount";
            this.ColumnAmount.ReadOnly = true;
            this.ColumnAmount.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnAmount.Width = 50;
            // 
            // ColumnUser
            // 
            this.ColumnUser.HeaderText = "点单人";
            this.ColumnUser.Name = "ColumnUser";
            this.ColumnUser.ReadOnly = true;
            this.ColumnUser.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnUser.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnUser.Width = 70;
            // 
            // Columntime
            // 
            this.Columntime.HeaderText = "时间";
            this.Columntime.Name = "Columntime";
            this.Columntime.ReadOnly = true;
            this.Columntime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Columntime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Columntime.Width = 60;
            // 
            // pnlOrder
            // 
            this.pnlOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOrder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlOrder.Controls.Add(this.gbCategory2List);
            this.pnlOrder.Controls.Add(this.gbCateList);
            this.pnlOrder.Controls.Add(this.gbProductList);
            this.pnlOrder.Location = new System.Drawing.Point(508, 6);
            this.pnlOrder.Name = "pnlOrder";
            this.pnlOrder.Size = new System.Drawing.Size(512, 513);
            this.pnlOrder.TabIndex = 1;
            // 
            // gbCategory2List
            // 
            this.gbCategory2List.Controls.Add(this.pnlCategory2List);
            this.gbCategory2List.Location = new System.Drawing.Point(422, 14);
            this.gbCategory2List.Name = "gbCategory2List";
            this.gbCategory2List.Size = new System.Drawing.Size(85, 487);
            this.gbCategory2List.TabIndex = 5;
            this.gbCategory2List.TabStop = false;
            // 
            // pnlCategory2List
            // 
            this.pnlCategory2List.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCategory2List.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCategory2List.Location = new System.Drawing.Point(4, 11);
            this.pnlCategory2List.Name = "pnlCategory2List";
            this.pnlCategory2List.Size = new System.Drawing.Size(77, 470);
            this.pnlCategory2List.TabIndex = 2;
            // 
            // gbCateList
            // 
            this.gbCateList.Controls.Add(this.pnlCategoryList);
            this.gbCateList.Location = new System.Drawing.Point(7, 312);
            this.gbCateList.Name = "gbCateList";
            this.gbCateList.Size = new System.Drawing.Size(407, 193);
            this.gbCateList.TabIndex = 4;
            this.gbCateList.TabStop = false;
            // 
            // pnlCategoryList
            // 
            this.pnlCategoryList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCategoryList.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCategoryList.Location = new System.Drawing.Point(5, 11);
            this.pnlCategoryList.Name = "pnlCategoryList";
            this.pnlCategoryList.Size = new System.Drawing.Size(398, 178);
            this.pnlCategoryList.TabIndex = 1;
            // 
            // gbProductList
            // 
            this.gbProductList.Controls.Add(this.pnlProductList);
            this.gbProductList.Location = new System.Drawing.Point(7, 3);
            this.gbProductList.Name = "gbProductList";
            this.gbProductList.Size = new System.Drawing.Size(407, 167);
            this.gbProductList.TabIndex = 3;
            this.gbProductList.TabStop = false;
            // 
            // pnlProductList
            // 
            this.pnlProductList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProductList.BackColor = System.Drawing.SystemColors.Control;
            this.pnlProductList.Location = new System.Drawing.Point(5, 11);
            this.pnlProductList.Name = "pnlProductList";
            this.pnlProductList.Size = new System.Drawing.Size(398, 150);
            this.pnlProductList.TabIndex = 0;
            // 
            // pnlFunc
            // 
            this.pnlFunc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFunc.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.pnlFunc.Location = new System.Drawing.Point(7, 520);
            this.pnlFunc.Name = "pnlFunc";
            this.pnlFunc.Size = new System.Drawing.Size(1013, 70);
            this.pnlFunc.TabIndex = 2;
            // 
            // pnlFuncOther
            // 
            this.pnlFuncOther.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFuncOther.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.pnlFuncOther.Location = new System.Drawing.Point(7, 555);
            this.pnlFuncOther.Name = "pnlFuncOther";
            this.pnlFuncOther.Size = new System.Drawing.Size(1013, 70);
            this.pnlFuncOther.TabIndex = 3;
            // 
            // pnlKeyBoard
            // 
            this.pnlKeyBoard.Location = new System.Drawing.Point(984, -7);
            this.pnlKeyBoard.Name = "pnlKeyBoard";
            this.pnlKeyBoard.Size = new System.Drawing.Size(200, 100);
            this.pnlKeyBoard.TabIndex = 4;
            // 
            // POSFormFull
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1024, 600);
            this.Controls.Add(this.pnlKeyBoard);
            this.Controls.Add(this.pnlFuncOther);
            this.Controls.Add(this.pnlFunc);
            this.Controls.Add(this.pnlOrder);
            this.Controls.Add(this.pnlDetail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "POSFormFull";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.POSFormFull_Load);
            this.pnlDetail.ResumeLayout(false);
            this.pnlDetail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_detail)).EndInit();
            this.pnlOrder.ResumeLayout(false);
            this.gbCategory2List.ResumeLayout(false);
            this.gbCateList.ResumeLayout(false);
            this.gbProductList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Namtuk.MyCommandButtonNET myCommandButtonNET1;
        private System.Windows.Forms.Panel pnlDetail;
        private System.Windows.Forms.TextBox tPriority;
        private System.Windows.Forms.Label lblTotalAmount;
        private System.Windows.Forms.Label lblSalesUser;
        private System.Windows.Forms.Label lblPeople;
        private System.Windows.Forms.Label lblTableTitle;
        private System.Windows.Forms.DataGridView dgv_detail;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columntime; 
        private System.Windows.Forms.Panel pnlOrder;
        private System.Windows.Forms.Button btnNuisQty;
        private System.Windows.Forms.Button btnAddQty;
        private System.Windows.Forms.Panel pnlCategoryList;
        private System.Windows.Forms.Panel pnlProductList;
        private System.Windows.Forms.Panel pnlFunc;
        private System.Windows.Forms.Panel pnlFuncOther;
        private System.Windows.Forms.Panel pnlCategory2List;
        private System.Windows.Forms.GroupBox gbCateList;
        private System.Windows.Forms.GroupBox gbProductList;
        private System.Windows.Forms.GroupBox gbCategory2List;
        private System.Windows.Forms.TextBox tSalesUser;
        private System.Windows.Forms.TextBox tPeople;
        private System.Windows.Forms.Panel pnlKeyBoard;
    }
}
