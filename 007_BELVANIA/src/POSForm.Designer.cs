namespace BELVANIA
{
    partial class POSForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POSForm));
            this.pnlTable = new System.Windows.Forms.Panel();
            this.btnLogout = new System.Windows.Forms.Button();
            this.btnDelOrder1 = new System.Windows.Forms.Button();
            this.btnDiscountOrder1 = new System.Windows.Forms.Button();
            this.pnlCategory = new System.Windows.Forms.Panel();
            this.btnRecall1 = new System.Windows.Forms.Button();
            this.btnHold1 = new System.Windows.Forms.Button();
            this.btnRePrint1 = new System.Windows.Forms.Button();
            this.btnDeleteItem1 = new System.Windows.Forms.Button();
            this.btnDiscountItem1 = new System.Windows.Forms.Button();
            this.btnSendOrder2 = new System.Windows.Forms.Button();
            this.btnEditItemQty2 = new System.Windows.Forms.Button();
            this.btnOption1 = new System.Windows.Forms.Button();
            this.btnToGo1 = new System.Windows.Forms.Button();
            this.btnHoldOrder1 = new System.Windows.Forms.Button();
            this.pnlProduct = new System.Windows.Forms.Panel();
            this.pnlOrder = new System.Windows.Forms.Panel();
            this.pnlHeadInfo = new System.Windows.Forms.Panel();
            this.btnCustomer = new System.Windows.Forms.Button();
            this.pnlAbout = new System.Windows.Forms.Panel();
            this.btnSaveExit = new System.Windows.Forms.Button();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblOrderTime = new System.Windows.Forms.Label();
            this.lblTerminalName = new System.Windows.Forms.Label();
            this.lblNowTime = new System.Windows.Forms.Label();
            this.myCommandButtonNET1 = new Namtuk.MyCommandButtonNET();
            this.btnEditItemQty = new Namtuk.MyCommandButtonNET();
            this.btnSendOrder = new Namtuk.MyCommandButtonNET();
            this.btnRecall = new Namtuk.MyCommandButtonNET();
            this.btnToGo = new Namtuk.MyCommandButtonNET();
            this.btnDiscountOrder = new Namtuk.MyCommandButtonNET();
            this.btnDiscountItem = new Namtuk.MyCommandButtonNET();
            this.btnDelOrder = new Namtuk.MyCommandButtonNET();
            this.btnOption = new Namtuk.MyCommandButtonNET();
            this.btnHold = new Namtuk.MyCommandButtonNET();
            this.btnDeleteItem = new Namtuk.MyCommandButtonNET();
            this.btnHoldOrder = new Namtuk.MyCommandButtonNET();
            this.btnPrint = new Namtuk.MyCommandButtonNET();
            this.posNumberPad = new BELVANIA.Forms.Controls.POSNumPad(ref this.CurrentSalesOrder);
            this.pnlCategory.SuspendLayout();
            this.pnlHeadInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTable
            // 
            this.pnlTable.BackColor = System.Drawing.Color.Transparent;
            this.pnlTable.Location = new System.Drawing.Point(1033, 66);
            this.pnlTable.Name = "pnlTable";
            this.pnlTable.Size = new System.Drawing.Size(10, 672);
            this.pnlTable.TabIndex = 7;
            this.pnlTable.Visible = false;
            // 
            // btnLogout
            // 
            this.btnLogout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnLogout.FlatAppearance.BorderSize = 0;
            this.btnLogout.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnLogout.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLogout.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLogout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogout.Location = new System.Drawing.Point(890, 12);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new System.Drawing.Size(98, 48);
            this.btnLogout.TabIndex = 1;
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            // 
            // btnDelOrder1
            // 
            this.btnDelOrder1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDelOrder1.Enabled = false;
            this.btnDelOrder1.FlatAppearance.BorderSize = 0;
            this.btnDelOrder1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDelOrder1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDelOrder1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelOrder1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelOrder1.Location = new System.Drawing.Point(113, 137);
            this.btnDelOrder1.Name = "btnDelOrder1";
            this.btnDelOrder1.Size = new System.Drawing.Size(70, 36);
            this.btnDelOrder1.TabIndex = 0;
            this.btnDelOrder1.UseVisualStyleBackColor = true;
            this.btnDelOrder1.Visible = false;
            this.btnDelOrder1.Click += new System.EventHandler(this.btnDelOrder_Click);
            // 
            // btnDiscountOrder1
            // 
            this.btnDiscountOrder1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDiscountOrder1.Enabled = false;
            this.btnDiscountOrder1.FlatAppearance.BorderSize = 0;
            this.btnDiscountOrder1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDiscountOrder1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDiscountOrder1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDiscountOrder1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDiscountOrder1.Location = new System.Drawing.Point(113, 88);
            this.btnDiscountOrder1.Name = "btnDiscountOrder1";
            this.btnDiscountOrder1.Size = new System.Drawing.Size(70, 36);
            this.btnDiscountOrder1.TabIndex = 0;
            this.btnDiscountOrder1.UseVisualStyleBackColor = true;
            this.btnDiscountOrder1.Visible = false;
            this.btnDiscountOrder1.Click += new System.EventHandler(this.btnDiscountOrder_Click);
            // 
            // pnlCategory
            // 
            this.pnlCategory.BackColor = System.Drawing.Color.Transparent;
            this.pnlCategory.Controls.Add(this.btnRecall1);
            this.pnlCategory.Controls.Add(this.btnHold1);
            this.pnlCategory.Controls.Add(this.btnDiscountOrder1);
            this.pnlCategory.Controls.Add(this.btnRePrint1);
            this.pnlCategory.Controls.Add(this.btnDeleteItem1);
            this.pnlCategory.Controls.Add(this.btnDelOrder1);
            this.pnlCategory.Controls.Add(this.btnDiscountItem1);
            this.pnlCategory.Controls.Add(this.btnSendOrder2);
            this.pnlCategory.Controls.Add(this.btnEditItemQty2);
            this.pnlCategory.Controls.Add(this.btnOption1);
            this.pnlCategory.Controls.Add(this.btnToGo1);
            this.pnlCategory.Controls.Add(this.btnHoldOrder1);
            this.pnlCategory.Location = new System.Drawing.Point(478, 433);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Size = new System.Drawing.Size(534, 292);
            this.pnlCategory.TabIndex = 5;
            // 
            // btnRecall1
            // 
            this.btnRecall1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRecall1.Enabled = false;
            this.btnRecall1.FlatAppearance.BorderSize = 0;
            this.btnRecall1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRecall1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRecall1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecall1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecall1.ForeColor = System.Drawing.SystemColors.Window;
            this.btnRecall1.Location = new System.Drawing.Point(113, 39);
            this.btnRecall1.Name = "btnRecall1";
            this.btnRecall1.Size = new System.Drawing.Size(70, 36);
            this.btnRecall1.TabIndex = 11;
            this.btnRecall1.UseVisualStyleBackColor = true;
            this.btnRecall1.Visible = false;
            this.btnRecall1.Click += new System.EventHandler(this.btnRecall_Click);
            // 
            // btnHold1
            // 
            this.btnHold1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnHold1.Enabled = false;
            this.btnHold1.FlatAppearance.BorderSize = 0;
            this.btnHold1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnHold1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnHold1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHold1.Location = new System.Drawing.Point(113, 187);
            this.btnHold1.Name = "btnHold1";
            this.btnHold1.Size = new System.Drawing.Size(70, 36);
            this.btnHold1.TabIndex = 8;
            this.btnHold1.UseVisualStyleBackColor = true;
            this.btnHold1.Visible = false;
            this.btnHold1.Click += new System.EventHandler(this.btnHold_Click);
            // 
            // btnRePrint1
            // 
            this.btnRePrint1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRePrint1.FlatAppearance.BorderSize = 0;
            this.btnRePrint1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRePrint1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRePrint1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRePrint1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRePrint1.ForeColor = System.Drawing.SystemColors.Window;
            this.btnRePrint1.Location = new System.Drawing.Point(34, 238);
            this.btnRePrint1.Name = "btnRePrint1";
            this.btnRePrint1.Size = new System.Drawing.Size(70, 34);
            this.btnRePrint1.TabIndex = 11;
            this.btnRePrint1.UseVisualStyleBackColor = true;
            this.btnRePrint1.Visible = false;
            this.btnRePrint1.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnDeleteItem1
            // 
            this.btnDeleteItem1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDeleteItem1.FlatAppearance.BorderSize = 0;
            this.btnDeleteItem1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDeleteItem1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDeleteItem1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteItem1.Location = new System.Drawing.Point(34, 187);
            this.btnDeleteItem1.Name = "btnDeleteItem1";
            this.btnDeleteItem1.Size = new System.Drawing.Size(70, 36);
            this.btnDeleteItem1.TabIndex = 8;
            this.btnDeleteItem1.Text = " ";
            this.btnDeleteItem1.UseVisualStyleBackColor = true;
            this.btnDeleteItem1.Visible = false;
            this.btnDeleteItem1.Click += new System.EventHandler(this.btnDeleteItem_Click);
            // 
            // btnDiscountItem1
            // 
            this.btnDiscountItem1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDiscountItem1.Enabled = false;
            this.btnDiscountItem1.FlatAppearance.BorderSize = 0;
            this.btnDiscountItem1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDiscountItem1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDiscountItem1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDiscountItem1.Location = new System.Drawing.Point(34, 88);
            this.btnDiscountItem1.Name = "btnDiscountItem1";
            this.btnDiscountItem1.Size = new System.Drawing.Size(70, 36);
            this.btnDiscountItem1.TabIndex = 8;
            this.btnDiscountItem1.UseVisualStyleBackColor = true;
            this.btnDiscountItem1.Visible = false;
            this.btnDiscountItem1.Click += new System.EventHandler(this.btnDiscountItem_Click);
            // 
            // btnSendOrder2
            // 
            this.btnSendOrder2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSendOrder2.Enabled = false;
            this.btnSendOrder2.FlatAppearance.BorderSize = 0;
            this.btnSendOrder2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSendOrder2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSendOrder2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSendOrder2.Location = new System.Drawing.Point(113, -10);
            this.btnSendOrder2.Name = "btnSendOrder2";
            this.btnSendOrder2.Size = new System.Drawing.Size(70, 36);
            this.btnSendOrder2.TabIndex = 8;
            this.btnSendOrder2.UseVisualStyleBackColor = true;
            this.btnSendOrder2.Visible = false;
            this.btnSendOrder2.Click += new System.EventHandler(this.btnSendOrder_Click);
            // 
            // btnEditItemQty2
            // 
            this.btnEditItemQty2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditItemQty2.Enabled = false;
            this.btnEditItemQty2.FlatAppearance.BorderSize = 0;
            this.btnEditItemQty2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEditItemQty2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEditItemQty2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditItemQty2.Location = new System.Drawing.Point(34, -10);
            this.btnEditItemQty2.Name = "btnEditItemQty2";
            this.btnEditItemQty2.Size = new System.Drawing.Size(70, 36);
            this.btnEditItemQty2.TabIndex = 8;
            this.btnEditItemQty2.UseVisualStyleBackColor = true;
            this.btnEditItemQty2.Visible = false;
            this.btnEditItemQty2.Click += new System.EventHandler(this.btnEditItemQty_Click);
            // 
            // btnOption1
            // 
            this.btnOption1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOption1.FlatAppearance.BorderSize = 0;
            this.btnOption1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOption1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOption1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOption1.Location = new System.Drawing.Point(34, 137);
            this.btnOption1.Name = "btnOption1";
            this.btnOption1.Size = new System.Drawing.Size(70, 36);
            this.btnOption1.TabIndex = 4;
            this.btnOption1.UseVisualStyleBackColor = true;
            this.btnOption1.Visible = false;
            this.btnOption1.Click += new System.EventHandler(this.btnOption_Click);
            // 
            // btnToGo1
            // 
            this.btnToGo1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnToGo1.Enabled = false;
            this.btnToGo1.FlatAppearance.BorderSize = 0;
            this.btnToGo1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnToGo1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnToGo1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnToGo1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnToGo1.ForeColor = System.Drawing.SystemColors.Window;
            this.btnToGo1.Location = new System.Drawing.Point(34, 38);
            this.btnToGo1.Name = "btnToGo1";
            this.btnToGo1.Size = new System.Drawing.Size(70, 36);
            this.btnToGo1.TabIndex = 12;
            this.btnToGo1.UseVisualStyleBackColor = true;
            this.btnToGo1.Visible = false;
            this.btnToGo1.Click += new System.EventHandler(this.btnToGo_Click);
            // 
            // btnHoldOrder1
            // 
            this.btnHoldOrder1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnHoldOrder1.FlatAppearance.BorderSize = 0;
            this.btnHoldOrder1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnHoldOrder1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnHoldOrder1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHoldOrder1.Font = new System.Drawing.Font("Arial Black", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHoldOrder1.Location = new System.Drawing.Point(113, 238);
            this.btnHoldOrder1.Name = "btnHoldOrder1";
            this.btnHoldOrder1.Size = new System.Drawing.Size(70, 36);
            this.btnHoldOrder1.TabIndex = 4;
            this.btnHoldOrder1.Visible = false;
            this.btnHoldOrder1.Click += new System.EventHandler(this.btnHoldOrder_Click);
            // 
            // pnlProduct
            // 
            this.pnlProduct.BackColor = System.Drawing.Color.Transparent;
            this.pnlProduct.Location = new System.Drawing.Point(478, 78);
            this.pnlProduct.Name = "pnlProduct";
            this.pnlProduct.Size = new System.Drawing.Size(534, 355);
            this.pnlProduct.TabIndex = 3;
            // 
            // pnlOrder
            // 
            this.pnlOrder.BackColor = System.Drawing.Color.Transparent;
            this.pnlOrder.Location = new System.Drawing.Point(9, 78);
            this.pnlOrder.Name = "pnlOrder";
            this.pnlOrder.Size = new System.Drawing.Size(462, 355);
            this.pnlOrder.TabIndex = 1;
            // 
            // pnlHeadInfo
            // 
            this.pnlHeadInfo.BackColor = System.Drawing.Color.Transparent;
            this.pnlHeadInfo.Controls.Add(this.btnCustomer);
            this.pnlHeadInfo.Controls.Add(this.pnlAbout);
            this.pnlHeadInfo.Controls.Add(this.btnSaveExit);
            this.pnlHeadInfo.Controls.Add(this.btnLogout);
            this.pnlHeadInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlHeadInfo.Name = "pnlHeadInfo";
            this.pnlHeadInfo.Size = new System.Drawing.Size(1012, 63);
            this.pnlHeadInfo.TabIndex = 9;
            // 
            // btnCustomer
            // 
            this.btnCustomer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCustomer.FlatAppearance.BorderSize = 0;
            this.btnCustomer.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnCustomer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCustomer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCustomer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCustomer.Font = new System.Drawing.Font("Arial", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCustomer.ForeColor = System.Drawing.Color.Black;
            this.btnCustomer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCustomer.Location = new System.Drawing.Point(426, 12);
            this.btnCustomer.Name = "btnCustomer";
            this.btnCustomer.Size = new System.Drawing.Size(98, 48);
            this.btnCustomer.TabIndex = 4;
            this.btnCustomer.Text = "   00";
            this.btnCustomer.Visible = false;
            this.btnCustomer.Click += new System.EventHandler(this.btnCustomer_Click);
            // 
            // pnlAbout
            // 
            this.pnlAbout.Location = new System.Drawing.Point(12, 6);
            this.pnlAbout.Name = "pnlAbout";
            this.pnlAbout.Size = new System.Drawing.Size(277, 48);
            this.pnlAbout.TabIndex = 0;
            this.pnlAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // btnSaveExit
            // 
            this.btnSaveExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSaveExit.FlatAppearance.BorderSize = 0;
            this.btnSaveExit.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnSaveExit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSaveExit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSaveExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveExit.Font = new System.Drawing.Font("Arial Black", 9F);
            this.btnSaveExit.ForeColor = System.Drawing.Color.White;
            this.btnSaveExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveExit.Location = new System.Drawing.Point(718, 12);
            this.btnSaveExit.Name = "btnSaveExit";
            this.btnSaveExit.Size = new System.Drawing.Size(98, 48);
            this.btnSaveExit.TabIndex = 3;
            this.btnSaveExit.Click += new System.EventHandler(this.btnSaveExit_Click);
            // 
            // lblTime
            // 
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.Location = new System.Drawing.Point(974, 752);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(35, 12);
            this.lblTime.TabIndex = 7;
            this.lblTime.Visible = false;
            // 
            // lblOrderTime
            // 
            this.lblOrderTime.AutoSize = true;
            this.lblOrderTime.BackColor = System.Drawing.Color.Transparent;
            this.lblOrderTime.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOrderTime.ForeColor = System.Drawing.SystemColors.Window;
            this.lblOrderTime.Location = new System.Drawing.Point(12, 751);
            this.lblOrderTime.Name = "lblOrderTime";
            this.lblOrderTime.Size = new System.Drawing.Size(96, 12);
            this.lblOrderTime.TabIndex = 9;
            this.lblOrderTime.Text = "item:10:26 AM";
            // 
            // lblTerminalName
            // 
            this.lblTerminalName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTerminalName.AutoSize = true;
            this.lblTerminalName.BackColor = System.Drawing.Color.Transparent;
            this.lblTerminalName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.lblTerminalName.ForeColor = System.Drawing.SystemColors.Window;
            this.lblTerminalName.Location = new System.Drawing.Point(863, 751);
            this.lblTerminalName.Name = "lblTerminalName";
            this.lblTerminalName.Size = new System.Drawing.Size(0, 12);
            this.lblTerminalName.TabIndex = 14;
            // 
            // lblNowTime
            // 
            this.lblNowTime.BackColor = System.Drawing.Color.Transparent;
            this.lblNowTime.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNowTime.ForeColor = System.Drawing.SystemColors.Window;
            this.lblNowTime.Location = new System.Drawing.Point(855, 751);
            this.lblNowTime.Name = "lblNowTime";
            this.lblNowTime.Size = new System.Drawing.Size(161, 12);
            this.lblNowTime.TabIndex = 15;
            this.lblNowTime.Text = "item:10:26 AM";
            this.lblNowTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // myCommandButtonNET1
            // 
            this.myCommandButtonNET1.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Vista;
            this.myCommandButtonNET1.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Automatic;
            this.myCommandButtonNET1.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.myCommandButtonNET1.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
            this.myCommandButtonNET1.BackColorDisabled = System.Drawing.Color.FromArgb(244, 244, 244);
            this.myCommandButtonNET1.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.myCommandButtonNET1.BackColorFocus = System.Drawing.Color.FromArgb(221, 221, 221);
            this.myCommandButtonNET1.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.myCommandButtonNET1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myCommandButtonNET1.BorderColor = System.Drawing.Color.FromArgb(112, 112, 112);
            this.myCommandButtonNET1.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.myCommandButtonNET1.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.myCommandButtonNET1.Depth = ((short)(2));
            this.myCommandButtonNET1.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.myCommandButtonNET1.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.myCommandButtonNET1.DropDownPicture = null;
            this.myCommandButtonNET1.DropDownWidth = ((short)(18));
            this.myCommandButtonNET1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.myCommandButtonNET1.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.myCommandButtonNET1.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.myCommandButtonNET1.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.myCommandButtonNET1.ForeColorOver = System.Drawing.SystemColors.HotTrack;
            this.myCommandButtonNET1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.myCommandButtonNET1.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.myCommandButtonNET1.Image = null;
            this.myCommandButtonNET1.ImageDisabled = null;
            this.myCommandButtonNET1.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.myCommandButtonNET1.ImageDown = null;
            this.myCommandButtonNET1.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.myCommandButtonNET1.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.myCommandButtonNET1.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.myCommandButtonNET1.ImageFocus = null;
            this.myCommandButtonNET1.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.myCommandButtonNET1.ImageOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET1.ImageOver = null;
            this.myCommandButtonNET1.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.myCommandButtonNET1.Location = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET1.Name = "myCommandButtonNET1";
            this.myCommandButtonNET1.Size = new System.Drawing.Size(115, 27);
            this.myCommandButtonNET1.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.myCommandButtonNET1.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.myCommandButtonNET1.TabIndex = 0;
            this.myCommandButtonNET1.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.myCommandButtonNET1.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.myCommandButtonNET1.TextEffectSize = 1F;
            this.myCommandButtonNET1.TextFadeCycle = ((short)(-1));
            this.myCommandButtonNET1.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.myCommandButtonNET1.TextFadeSpeed = ((short)(10));
            this.myCommandButtonNET1.TextOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.myCommandButtonNET1.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.myCommandButtonNET1.UseVisualStyleBackColor = false;
            // 
            // btnEditItemQty
            // 
            this.btnEditItemQty.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnEditItemQty.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Automatic;
            this.btnEditItemQty.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnEditItemQty.BackColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnEditItemQty.BackColorDisabled = System.Drawing.Color.Silver;
            this.btnEditItemQty.BackColorDown = System.Drawing.Color.FromArgb(35, 42, 143);
            this.btnEditItemQty.BackColorFocus = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnEditItemQty.BackColorOver = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnEditItemQty.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnEditItemQty.BorderColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnEditItemQty.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnEditItemQty.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnEditItemQty.Depth = ((short)(2));
            this.btnEditItemQty.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnEditItemQty.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnEditItemQty.DropDownPicture = null;
            this.btnEditItemQty.DropDownWidth = ((short)(18));
            this.btnEditItemQty.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEditItemQty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEditItemQty.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnEditItemQty.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnEditItemQty.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnEditItemQty.ForeColorOver = System.Drawing.SystemColors.HotTrack;
            this.btnEditItemQty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnEditItemQty.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnEditItemQty.Image = null;
            this.btnEditItemQty.ImageDisabled = null;
            this.btnEditItemQty.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnEditItemQty.ImageDown = null;
            this.btnEditItemQty.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnEditItemQty.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnEditItemQty.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnEditItemQty.ImageFocus = null;
            this.btnEditItemQty.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnEditItemQty.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnEditItemQty.ImageOver = null;
            this.btnEditItemQty.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnEditItemQty.Location = new System.Drawing.Point(320, 440);
            this.btnEditItemQty.Name = "btnEditItemQty";
            this.btnEditItemQty.ShowFocus = false;
            this.btnEditItemQty.Size = new System.Drawing.Size(70, 36);
            this.btnEditItemQty.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnEditItemQty.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnEditItemQty.TabIndex = 16;
            this.btnEditItemQty.Text = "Qty";
            this.btnEditItemQty.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnEditItemQty.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnEditItemQty.TextEffectSize = 1F;
            this.btnEditItemQty.TextFadeCycle = ((short)(-1));
            this.btnEditItemQty.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnEditItemQty.TextFadeSpeed = ((short)(10));
            this.btnEditItemQty.TextOffset = new System.Drawing.Point(0, 0);
            this.btnEditItemQty.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnEditItemQty.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnEditItemQty.UseVisualStyleBackColor = false;
            this.btnEditItemQty.Click += new System.EventHandler(this.btnEditItemQty_Click);
            // 
            // btnSendOrder
            // 
            this.btnSendOrder.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnSendOrder.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Automatic;
            this.btnSendOrder.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnSendOrder.BackColor = System.Drawing.Color.DarkGreen;
            this.btnSendOrder.BackColorDisabled = System.Drawing.Color.Silver;
            this.btnSendOrder.BackColorDown = System.Drawing.Color.DarkSeaGreen;
            this.btnSendOrder.BackColorFocus = System.Drawing.Color.FromArgb(128, 255, 128);
            this.btnSendOrder.BackColorOver = System.Drawing.Color.GreenYellow;
            this.btnSendOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSendOrder.BorderColor = System.Drawing.Color.Teal;
            this.btnSendOrder.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnSendOrder.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnSendOrder.Depth = ((short)(2));
            this.btnSendOrder.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnSendOrder.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnSendOrder.DropDownPicture = null;
            this.btnSendOrder.DropDownWidth = ((short)(18));
            this.btnSendOrder.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSendOrder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSendOrder.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnSendOrder.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnSendOrder.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnSendOrder.ForeColorOver = System.Drawing.SystemColors.HotTrack;
            this.btnSendOrder.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnSendOrder.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnSendOrder.Image = null;
            this.btnSendOrder.ImageDisabled = null;
            this.btnSendOrder.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnSendOrder.ImageDown = null;
            this.btnSendOrder.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnSendOrder.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnSendOrder.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnSendOrder.ImageFocus = null;
            this.btnSendOrder.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnSendOrder.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnSendOrder.ImageOver = null;
            this.btnSendOrder.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnSendOrder.Location = new System.Drawing.Point(402, 440);
            this.btnSendOrder.Name = "btnSendOrder";
            this.btnSendOrder.ShowFocus = false;
            this.btnSendOrder.Size = new System.Drawing.Size(70, 36);
            this.btnSendOrder.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnSendOrder.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnSendOrder.TabIndex = 17;
            this.btnSendOrder.Text = "Send";
            this.btnSendOrder.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnSendOrder.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnSendOrder.TextEffectSize = 1F;
            this.btnSendOrder.TextFadeCycle = ((short)(-1));
            this.btnSendOrder.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnSendOrder.TextFadeSpeed = ((short)(10));
            this.btnSendOrder.TextOffset = new System.Drawing.Point(0, 0);
            this.btnSendOrder.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnSendOrder.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnSendOrder.UseVisualStyleBackColor = false;
            this.btnSendOrder.Click += new System.EventHandler(this.btnSendOrder_Click);
            // 
            // btnRecall
            // 
            this.btnRecall.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnRecall.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Automatic;
            this.btnRecall.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnRecall.BackColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnRecall.BackColorDisabled = System.Drawing.Color.Silver;
            this.btnRecall.BackColorDown = System.Drawing.Color.FromArgb(35, 42, 143);
            this.btnRecall.BackColorFocus = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnRecall.BackColorOver = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnRecall.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnRecall.BorderColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnRecall.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnRecall.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnRecall.Depth = ((short)(2));
            this.btnRecall.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnRecall.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnRecall.DropDownPicture = null;
            this.btnRecall.DropDownWidth = ((short)(18));
            this.btnRecall.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRecall.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRecall.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnRecall.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnRecall.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnRecall.ForeColorOver = System.Drawing.SystemColors.HotTrack;
            this.btnRecall.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnRecall.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnRecall.Image = null;
            this.btnRecall.ImageDisabled = null;
            this.btnRecall.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnRecall.ImageDown = null;
            this.btnRecall.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnRecall.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnRecall.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnRecall.ImageFocus = null;
            this.btnRecall.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnRecall.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnRecall.ImageOver = null;
            this.btnRecall.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnRecall.Location = new System.Drawing.Point(402, 489);
            this.btnRecall.Name = "btnRecall";
            this.btnRecall.ShowFocus = false;
            this.btnRecall.Size = new System.Drawing.Size(70, 36);
            this.btnRecall.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnRecall.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnRecall.TabIndex = 19;
            this.btnRecall.Text = "Recall";
            this.btnRecall.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnRecall.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnRecall.TextEffectSize = 1F;
            this.btnRecall.TextFadeCycle = ((short)(-1));
            this.btnRecall.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnRecall.TextFadeSpeed = ((short)(10));
            this.btnRecall.TextOffset = new System.Drawing.Point(0, 0);
            this.btnRecall.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnRecall.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnRecall.UseVisualStyleBackColor = false;
            this.btnRecall.Click += new System.EventHandler(this.btnRecall_Click);
            // 
            // btnToGo
            // 
            this.btnToGo.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnToGo.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Automatic;
            this.btnToGo.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnToGo.BackColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnToGo.BackColorDisabled = System.Drawing.Color.Silver;
            this.btnToGo.BackColorDown = System.Drawing.Color.FromArgb(35, 42, 143);
            this.btnToGo.BackColorFocus = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnToGo.BackColorOver = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnToGo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnToGo.BorderColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnToGo.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnToGo.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnToGo.Depth = ((short)(2));
            this.btnToGo.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnToGo.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnToGo.DropDownPicture = null;
            this.btnToGo.DropDownWidth = ((short)(18));
            this.btnToGo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnToGo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnToGo.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnToGo.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnToGo.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnToGo.ForeColorOver = System.Drawing.SystemColors.HotTrack;
            this.btnToGo.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnToGo.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnToGo.Image = null;
            this.btnToGo.ImageDisabled = null;
            this.btnToGo.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnToGo.ImageDown = null;
            this.btnToGo.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnToGo.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnToGo.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnToGo.ImageFocus = null;
            this.btnToGo.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnToGo.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnToGo.ImageOver = null;
            this.btnToGo.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnToGo.Location = new System.Drawing.Point(320, 489);
            this.btnToGo.Name = "btnToGo";
            this.btnToGo.ShowFocus = false;
            this.btnToGo.Size = new System.Drawing.Size(70, 36);
            this.btnToGo.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnToGo.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnToGo.TabIndex = 18;
            this.btnToGo.Text = "TO GO";
            this.btnToGo.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnToGo.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnToGo.TextEffectSize = 1F;
            this.btnToGo.TextFadeCycle = ((short)(-1));
            this.btnToGo.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnToGo.TextFadeSpeed = ((short)(10));
            this.btnToGo.TextOffset = new System.Drawing.Point(0, 0);
            this.btnToGo.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnToGo.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnToGo.UseVisualStyleBackColor = false;
            this.btnToGo.Click += new System.EventHandler(this.btnToGo_Click);
            // 
            // btnDiscountOrder
            // 
            this.btnDiscountOrder.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnDiscountOrder.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Automatic;
            this.btnDiscountOrder.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnDiscountOrder.BackColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnDiscountOrder.BackColorDisabled = System.Drawing.Color.Silver;
            this.btnDiscountOrder.BackColorDown = System.Drawing.Color.FromArgb(35, 42, 143);
            this.btnDiscountOrder.BackColorFocus = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnDiscountOrder.BackColorOver = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnDiscountOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDiscountOrder.BorderColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnDiscountOrder.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnDiscountOrder.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnDiscountOrder.Depth = ((short)(2));
            this.btnDiscountOrder.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDiscountOrder.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnDiscountOrder.DropDownPicture = null;
            this.btnDiscountOrder.DropDownWidth = ((short)(18));
            this.btnDiscountOrder.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDiscountOrder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDiscountOrder.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnDiscountOrder.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnDiscountOrder.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnDiscountOrder.ForeColorOver = System.Drawing.SystemColors.HotTrack;
            this.btnDiscountOrder.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnDiscountOrder.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnDiscountOrder.Image = null;
            this.btnDiscountOrder.ImageDisabled = null;
            this.btnDiscountOrder.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDiscountOrder.ImageDown = null;
            this.btnDiscountOrder.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDiscountOrder.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnDiscountOrder.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDiscountOrder.ImageFocus = null;
            this.btnDiscountOrder.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDiscountOrder.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnDiscountOrder.ImageOver = null;
            this.btnDiscountOrder.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDiscountOrder.Location = new System.Drawing.Point(402, 538);
            this.btnDiscountOrder.Name = "btnDiscountOrder";
            this.btnDiscountOrder.ShowFocus = false;
            this.btnDiscountOrder.Size = new System.Drawing.Size(70, 36);
            this.btnDiscountOrder.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDiscountOrder.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnDiscountOrder.TabIndex = 21;
            this.btnDiscountOrder.Text = "Discount Order";
            this.btnDiscountOrder.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnDiscountOrder.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDiscountOrder.TextEffectSize = 1F;
            this.btnDiscountOrder.TextFadeCycle = ((short)(-1));
            this.btnDiscountOrder.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDiscountOrder.TextFadeSpeed = ((short)(10));
            this.btnDiscountOrder.TextOffset = new System.Drawing.Point(0, 0);
            this.btnDiscountOrder.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnDiscountOrder.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnDiscountOrder.UseVisualStyleBackColor = false;
            this.btnDiscountOrder.Click += new System.EventHandler(this.btnDiscountOrder_Click);
            // 
            // btnDiscountItem
            // 
            this.btnDiscountItem.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnDiscountItem.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Automatic;
            this.btnDiscountItem.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnDiscountItem.BackColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnDiscountItem.BackColorDisabled = System.Drawing.Color.Silver;
            this.btnDiscountItem.BackColorDown = System.Drawing.Color.FromArgb(35, 42, 143);
            this.btnDiscountItem.BackColorFocus = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnDiscountItem.BackColorOver = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnDiscountItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDiscountItem.BorderColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnDiscountItem.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnDiscountItem.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnDiscountItem.Depth = ((short)(2));
            this.btnDiscountItem.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDiscountItem.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnDiscountItem.DropDownPicture = null;
            this.btnDiscountItem.DropDownWidth = ((short)(18));
            this.btnDiscountItem.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDiscountItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDiscountItem.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnDiscountItem.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnDiscountItem.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnDiscountItem.ForeColorOver = System.Drawing.SystemColors.HotTrack;
            this.btnDiscountItem.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnDiscountItem.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnDiscountItem.Image = null;
            this.btnDiscountItem.ImageDisabled = null;
            this.btnDiscountItem.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDiscountItem.ImageDown = null;
            this.btnDiscountItem.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDiscountItem.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnDiscountItem.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDiscountItem.ImageFocus = null;
            this.btnDiscountItem.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDiscountItem.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnDiscountItem.ImageOver = null;
            this.btnDiscountItem.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDiscountItem.Location = new System.Drawing.Point(320, 538);
            this.btnDiscountItem.Name = "btnDiscountItem";
            this.btnDiscountItem.ShowFocus = false;
            this.btnDiscountItem.Size = new System.Drawing.Size(70, 36);
            this.btnDiscountItem.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDiscountItem.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnDiscountItem.TabIndex = 20;
            this.btnDiscountItem.Text = "Discount Item";
            this.btnDiscountItem.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnDiscountItem.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDiscountItem.TextEffectSize = 1F;
            this.btnDiscountItem.TextFadeCycle = ((short)(-1));
            this.btnDiscountItem.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDiscountItem.TextFadeSpeed = ((short)(10));
            this.btnDiscountItem.TextOffset = new System.Drawing.Point(0, 0);
            this.btnDiscountItem.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnDiscountItem.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnDiscountItem.UseVisualStyleBackColor = false;
            this.btnDiscountItem.Click += new System.EventHandler(this.btnDiscountItem_Click);
            // 
            // btnDelOrder
            // 
            this.btnDelOrder.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnDelOrder.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Automatic;
            this.btnDelOrder.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnDelOrder.BackColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnDelOrder.BackColorDisabled = System.Drawing.Color.Silver;
            this.btnDelOrder.BackColorDown = System.Drawing.Color.FromArgb(35, 42, 143);
            this.btnDelOrder.BackColorFocus = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnDelOrder.BackColorOver = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnDelOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDelOrder.BorderColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnDelOrder.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnDelOrder.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnDelOrder.Depth = ((short)(2));
            this.btnDelOrder.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDelOrder.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnDelOrder.DropDownPicture = null;
            this.btnDelOrder.DropDownWidth = ((short)(18));
            this.btnDelOrder.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelOrder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDelOrder.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnDelOrder.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnDelOrder.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnDelOrder.ForeColorOver = System.Drawing.SystemColors.HotTrack;
            this.btnDelOrder.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnDelOrder.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnDelOrder.Image = null;
            this.btnDelOrder.ImageDisabled = null;
            this.btnDelOrder.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDelOrder.ImageDown = null;
            this.btnDelOrder.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDelOrder.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnDelOrder.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDelOrder.ImageFocus = null;
            this.btnDelOrder.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDelOrder.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnDelOrder.ImageOver = null;
            this.btnDelOrder.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDelOrder.Location = new System.Drawing.Point(402, 588);
            this.btnDelOrder.Name = "btnDelOrder";
            this.btnDelOrder.ShowFocus = false;
            this.btnDelOrder.Size = new System.Drawing.Size(70, 36);
            this.btnDelOrder.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDelOrder.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnDelOrder.TabIndex = 23;
            this.btnDelOrder.Text = "Delete Order";
            this.btnDelOrder.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnDelOrder.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDelOrder.TextEffectSize = 1F;
            this.btnDelOrder.TextFadeCycle = ((short)(-1));
            this.btnDelOrder.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDelOrder.TextFadeSpeed = ((short)(10));
            this.btnDelOrder.TextOffset = new System.Drawing.Point(0, 0);
            this.btnDelOrder.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnDelOrder.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnDelOrder.UseVisualStyleBackColor = false;
            this.btnDelOrder.Click += new System.EventHandler(this.btnDelOrder_Click);
            // 
            // btnOption
            // 
            this.btnOption.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnOption.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Automatic;
            this.btnOption.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnOption.BackColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnOption.BackColorDisabled = System.Drawing.Color.Silver;
            this.btnOption.BackColorDown = System.Drawing.Color.FromArgb(35, 42, 143);
            this.btnOption.BackColorFocus = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnOption.BackColorOver = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnOption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOption.BorderColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnOption.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnOption.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnOption.Depth = ((short)(2));
            this.btnOption.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnOption.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnOption.DropDownPicture = null;
            this.btnOption.DropDownWidth = ((short)(18));
            this.btnOption.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOption.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOption.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOption.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOption.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOption.ForeColorOver = System.Drawing.SystemColors.HotTrack;
            this.btnOption.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOption.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnOption.Image = null;
            this.btnOption.ImageDisabled = null;
            this.btnOption.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnOption.ImageDown = null;
            this.btnOption.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnOption.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnOption.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnOption.ImageFocus = null;
            this.btnOption.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnOption.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOption.ImageOver = null;
            this.btnOption.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnOption.Location = new System.Drawing.Point(320, 588);
            this.btnOption.Name = "btnOption";
            this.btnOption.ShowFocus = false;
            this.btnOption.Size = new System.Drawing.Size(70, 36);
            this.btnOption.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnOption.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnOption.TabIndex = 22;
            this.btnOption.Text = "Option";
            this.btnOption.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnOption.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnOption.TextEffectSize = 1F;
            this.btnOption.TextFadeCycle = ((short)(-1));
            this.btnOption.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnOption.TextFadeSpeed = ((short)(10));
            this.btnOption.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOption.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnOption.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnOption.UseVisualStyleBackColor = false;
            this.btnOption.Click += new System.EventHandler(this.btnOption_Click);
            // 
            // btnHold
            // 
            this.btnHold.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnHold.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Automatic;
            this.btnHold.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnHold.BackColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnHold.BackColorDisabled = System.Drawing.Color.Silver;
            this.btnHold.BackColorDown = System.Drawing.Color.FromArgb(35, 42, 143);
            this.btnHold.BackColorFocus = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnHold.BackColorOver = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnHold.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnHold.BorderColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnHold.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnHold.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnHold.Depth = ((short)(2));
            this.btnHold.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnHold.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnHold.DropDownPicture = null;
            this.btnHold.DropDownWidth = ((short)(18));
            this.btnHold.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHold.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnHold.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnHold.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnHold.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnHold.ForeColorOver = System.Drawing.SystemColors.HotTrack;
            this.btnHold.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnHold.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnHold.Image = null;
            this.btnHold.ImageDisabled = null;
            this.btnHold.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnHold.ImageDown = null;
            this.btnHold.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnHold.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnHold.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnHold.ImageFocus = null;
            this.btnHold.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnHold.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnHold.ImageOver = null;
            this.btnHold.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnHold.Location = new System.Drawing.Point(402, 639);
            this.btnHold.Name = "btnHold";
            this.btnHold.ShowFocus = false;
            this.btnHold.Size = new System.Drawing.Size(70, 36);
            this.btnHold.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnHold.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnHold.TabIndex = 25;
            this.btnHold.Text = "Hold Item";
            this.btnHold.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnHold.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnHold.TextEffectSize = 1F;
            this.btnHold.TextFadeCycle = ((short)(-1));
            this.btnHold.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnHold.TextFadeSpeed = ((short)(10));
            this.btnHold.TextOffset = new System.Drawing.Point(0, 0);
            this.btnHold.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnHold.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnHold.UseVisualStyleBackColor = false;
            this.btnHold.Click += new System.EventHandler(this.btnHold_Click);
            // 
            // btnDeleteItem
            // 
            this.btnDeleteItem.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnDeleteItem.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Automatic;
            this.btnDeleteItem.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnDeleteItem.BackColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnDeleteItem.BackColorDisabled = System.Drawing.Color.Silver;
            this.btnDeleteItem.BackColorDown = System.Drawing.Color.FromArgb(35, 42, 143);
            this.btnDeleteItem.BackColorFocus = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnDeleteItem.BackColorOver = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnDeleteItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDeleteItem.BorderColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnDeleteItem.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnDeleteItem.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnDeleteItem.Depth = ((short)(2));
            this.btnDeleteItem.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDeleteItem.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnDeleteItem.DropDownPicture = null;
            this.btnDeleteItem.DropDownWidth = ((short)(18));
            this.btnDeleteItem.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeleteItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDeleteItem.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnDeleteItem.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnDeleteItem.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnDeleteItem.ForeColorOver = System.Drawing.SystemColors.HotTrack;
            this.btnDeleteItem.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnDeleteItem.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnDeleteItem.Image = null;
            this.btnDeleteItem.ImageDisabled = null;
            this.btnDeleteItem.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDeleteItem.ImageDown = null;
            this.btnDeleteItem.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDeleteItem.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnDeleteItem.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDeleteItem.ImageFocus = null;
            this.btnDeleteItem.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDeleteItem.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnDeleteItem.ImageOver = null;
            this.btnDeleteItem.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDeleteItem.Location = new System.Drawing.Point(320, 639);
            this.btnDeleteItem.Name = "btnDeleteItem";
            this.btnDeleteItem.ShowFocus = false;
            this.btnDeleteItem.Size = new System.Drawing.Size(70, 36);
            this.btnDeleteItem.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDeleteItem.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnDeleteItem.TabIndex = 24;
            this.btnDeleteItem.Text = "Cancel Item";
            this.btnDeleteItem.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnDeleteItem.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDeleteItem.TextEffectSize = 1F;
            this.btnDeleteItem.TextFadeCycle = ((short)(-1));
            this.btnDeleteItem.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDeleteItem.TextFadeSpeed = ((short)(10));
            this.btnDeleteItem.TextOffset = new System.Drawing.Point(0, 0);
            this.btnDeleteItem.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnDeleteItem.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnDeleteItem.UseVisualStyleBackColor = false;
            this.btnDeleteItem.Click += new System.EventHandler(this.btnDeleteItem_Click);
            // 
            // btnHoldOrder
            // 
            this.btnHoldOrder.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnHoldOrder.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Automatic;
            this.btnHoldOrder.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnHoldOrder.BackColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnHoldOrder.BackColorDisabled = System.Drawing.Color.Silver;
            this.btnHoldOrder.BackColorDown = System.Drawing.Color.FromArgb(35, 42, 143);
            this.btnHoldOrder.BackColorFocus = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnHoldOrder.BackColorOver = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnHoldOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnHoldOrder.BorderColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnHoldOrder.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnHoldOrder.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnHoldOrder.Depth = ((short)(2));
            this.btnHoldOrder.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnHoldOrder.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnHoldOrder.DropDownPicture = null;
            this.btnHoldOrder.DropDownWidth = ((short)(18));
            this.btnHoldOrder.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHoldOrder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnHoldOrder.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnHoldOrder.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnHoldOrder.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnHoldOrder.ForeColorOver = System.Drawing.SystemColors.HotTrack;
            this.btnHoldOrder.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnHoldOrder.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnHoldOrder.Image = null;
            this.btnHoldOrder.ImageDisabled = null;
            this.btnHoldOrder.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnHoldOrder.ImageDown = null;
            this.btnHoldOrder.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnHoldOrder.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnHoldOrder.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnHoldOrder.ImageFocus = null;
            this.btnHoldOrder.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnHoldOrder.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnHoldOrder.ImageOver = null;
            this.btnHoldOrder.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnHoldOrder.Location = new System.Drawing.Point(401, 690);
            this.btnHoldOrder.Name = "btnHoldOrder";
            this.btnHoldOrder.ShowFocus = false;
            this.btnHoldOrder.Size = new System.Drawing.Size(70, 36);
            this.btnHoldOrder.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnHoldOrder.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnHoldOrder.TabIndex = 27;
            this.btnHoldOrder.Text = "Hold Order";
            this.btnHoldOrder.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnHoldOrder.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnHoldOrder.TextEffectSize = 1F;
            this.btnHoldOrder.TextFadeCycle = ((short)(-1));
            this.btnHoldOrder.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnHoldOrder.TextFadeSpeed = ((short)(10));
            this.btnHoldOrder.TextOffset = new System.Drawing.Point(0, 0);
            this.btnHoldOrder.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnHoldOrder.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnHoldOrder.UseVisualStyleBackColor = false;
            this.btnHoldOrder.Click += new System.EventHandler(this.btnHoldOrder_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnPrint.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Automatic;
            this.btnPrint.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnPrint.BackColorDisabled = System.Drawing.Color.Silver;
            this.btnPrint.BackColorDown = System.Drawing.Color.FromArgb(35, 42, 143);
            this.btnPrint.BackColorFocus = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnPrint.BackColorOver = System.Drawing.Color.FromArgb(95, 112, 203);
            this.btnPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnPrint.BorderColor = System.Drawing.Color.FromArgb(55, 62, 163);
            this.btnPrint.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnPrint.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnPrint.Depth = ((short)(2));
            this.btnPrint.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnPrint.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnPrint.DropDownPicture = null;
            this.btnPrint.DropDownWidth = ((short)(18));
            this.btnPrint.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPrint.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnPrint.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnPrint.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnPrint.ForeColorOver = System.Drawing.SystemColors.HotTrack;
            this.btnPrint.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnPrint.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnPrint.Image = null;
            this.btnPrint.ImageDisabled = null;
            this.btnPrint.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnPrint.ImageDown = null;
            this.btnPrint.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnPrint.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnPrint.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnPrint.ImageFocus = null;
            this.btnPrint.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnPrint.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnPrint.ImageOver = null;
            this.btnPrint.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnPrint.Location = new System.Drawing.Point(319, 690);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ShowFocus = false;
            this.btnPrint.Size = new System.Drawing.Size(70, 36);
            this.btnPrint.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnPrint.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnPrint.TabIndex = 26;
            this.btnPrint.Text = "Print";
            this.btnPrint.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnPrint.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnPrint.TextEffectSize = 1F;
            this.btnPrint.TextFadeCycle = ((short)(-1));
            this.btnPrint.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnPrint.TextFadeSpeed = ((short)(10));
            this.btnPrint.TextOffset = new System.Drawing.Point(0, 0);
            this.btnPrint.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnPrint.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // posNumberPad
            // 
            this.posNumberPad.BackColor = System.Drawing.Color.Transparent;
            this.posNumberPad.Location = new System.Drawing.Point(12, 440);
            this.posNumberPad.Name = "posNumberPad";
            this.posNumberPad.Size = new System.Drawing.Size(299, 286);
            this.posNumberPad.TabIndex = 11;
            // 
            // POSForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.btnHoldOrder);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnHold);
            this.Controls.Add(this.btnDeleteItem);
            this.Controls.Add(this.btnDelOrder);
            this.Controls.Add(this.btnOption);
            this.Controls.Add(this.btnDiscountOrder);
            this.Controls.Add(this.btnDiscountItem);
            this.Controls.Add(this.btnRecall);
            this.Controls.Add(this.btnToGo);
            this.Controls.Add(this.btnSendOrder);
            this.Controls.Add(this.btnEditItemQty);
            this.Controls.Add(this.lblNowTime);
            this.Controls.Add(this.lblTerminalName);
            this.Controls.Add(this.lblOrderTime);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.posNumberPad);
            this.Controls.Add(this.pnlHeadInfo);
            this.Controls.Add(this.pnlOrder);
            this.Controls.Add(this.pnlProduct);
            this.Controls.Add(this.pnlCategory);
            this.Controls.Add(this.pnlTable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "POSForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.POS_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.POSForm_FormClosed);
            this.pnlCategory.ResumeLayout(false);
            this.pnlHeadInfo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlTable;
        protected System.Windows.Forms.Button btnLogout;
        private System.Windows.Forms.Panel pnlCategory;
        private System.Windows.Forms.Panel pnlProduct;
        private System.Windows.Forms.Panel pnlOrder;
        private System.Windows.Forms.Button btnDiscountOrder1;
        private System.Windows.Forms.Panel pnlHeadInfo;
        private System.Windows.Forms.Button btnDelOrder1;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Button btnDeleteItem1;
        private System.Windows.Forms.Button btnSendOrder2;
        private System.Windows.Forms.Button btnDiscountItem1;
        private System.Windows.Forms.Button btnHold1;
        private System.Windows.Forms.Label lblOrderTime;
        private System.Windows.Forms.Button btnRecall1;
        private System.Windows.Forms.Button btnRePrint1;
        private System.Windows.Forms.Button btnToGo1;
        private System.Windows.Forms.Button btnSaveExit;
        private System.Windows.Forms.Button btnEditItemQty2;
        private System.Windows.Forms.Label lblTerminalName;
        private System.Windows.Forms.Button btnHoldOrder1;
        private System.Windows.Forms.Panel pnlAbout;
        private System.Windows.Forms.Button btnOption1;
        private System.Windows.Forms.Button btnCustomer;
        private System.Windows.Forms.Label lblNowTime;
        private Namtuk.MyCommandButtonNET myCommandButtonNET1;
        private Namtuk.MyCommandButtonNET btnEditItemQty;
        private Namtuk.MyCommandButtonNET btnSendOrder;
        private Namtuk.MyCommandButtonNET btnRecall;
        private Namtuk.MyCommandButtonNET btnToGo;
        private Namtuk.MyCommandButtonNET btnDiscountOrder;
        private Namtuk.MyCommandButtonNET btnDiscountItem;
        private Namtuk.MyCommandButtonNET btnDelOrder;
        private Namtuk.MyCommandButtonNET btnOption;
        private Namtuk.MyCommandButtonNET btnHold;
        private Namtuk.MyCommandButtonNET btnDeleteItem;
        private Namtuk.MyCommandButtonNET btnHoldOrder;
        private Namtuk.MyCommandButtonNET btnPrint;
    }
}
