using BELVANIA;

namespace BELVANIA.ValnoLor
{
    partial class frmValnoLor
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmValnoLor));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.AllFloorPlans = new System.Windows.Forms.Panel();
            this.btnExit = new System.Windows.Forms.Button();
            this.button_WaiterName = new System.Windows.Forms.Button();
            this.lblT4 = new System.Windows.Forms.Label();
            this.lblC1 = new System.Windows.Forms.Label();
            this.lblPrinterStatus = new System.Windows.Forms.Label();
            this.imageListPrinterStatus = new System.Windows.Forms.ImageList(this.components);
            this.lblT1 = new System.Windows.Forms.Label();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.lblver = new System.Windows.Forms.Label();
            this.pnlFloorDesigns = new System.Windows.Forms.Panel();
            this.gbControlPanel = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_Managment = new System.Windows.Forms.Button();
            this.TakeOut = new System.Windows.Forms.Button();
            this.button_NetSales = new System.Windows.Forms.Button();
            this.Delivery = new System.Windows.Forms.Button();
            this.button_Reserve = new System.Windows.Forms.Button();
            this.btn_Servers = new System.Windows.Forms.Button();
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.btnKT = new Namtuk.MyCommandButtonNET();
            this.btnSpiltBill = new Namtuk.MyCommandButtonNET();
            this.btnCheckOut = new Namtuk.MyCommandButtonNET();
            this.btnPrint = new Namtuk.MyCommandButtonNET();
            this.btnClearTable = new Namtuk.MyCommandButtonNET();
            this.btnOrder = new Namtuk.MyCommandButtonNET();
            this.btnAssociate = new Namtuk.MyCommandButtonNET();
            this.btnMoveTable = new Namtuk.MyCommandButtonNET();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlFloorPlan = new ImsFpDesigner.IntelliFloorPlanPanel();
            this.LblPrinterError = new System.Windows.Forms.Label();
            this.pnlTableListSummary = new System.Windows.Forms.Panel();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.dataGridViewTableListSummary = new System.Windows.Forms.DataGridView();
            this.ColumnTable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDinnerTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnGuestCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnInfo = new System.Windows.Forms.Button();
            this.lblTableInfo = new System.Windows.Forms.Label();
            this.AllFloorPlans.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlMenu.SuspendLayout();
            this.pnlFloorPlan.SuspendLayout();
            this.pnlTableListSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTableListSummary)).BeginInit();
            this.SuspendLayout();
            // 
            // AllFloorPlans
            // 
            this.AllFloorPlans.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AllFloorPlans.Controls.Add(this.btnExit);
            this.AllFloorPlans.Controls.Add(this.button_WaiterName);
            this.AllFloorPlans.Controls.Add(this.lblT4);
            this.AllFloorPlans.Controls.Add(this.lblC1);
            this.AllFloorPlans.Controls.Add(this.lblPrinterStatus);
            this.AllFloorPlans.Controls.Add(this.lblT1);
            this.AllFloorPlans.Controls.Add(this.lblDateTime);
            this.AllFloorPlans.Controls.Add(this.lblver);
            this.AllFloorPlans.Controls.Add(this.pnlFloorDesigns);
            this.AllFloorPlans.Controls.Add(this.gbControlPanel);
            this.AllFloorPlans.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.AllFloorPlans, "AllFloorPlans");
            this.AllFloorPlans.Name = "AllFloorPlans";
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.FlatAppearance.BorderSize = 0;
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // button_WaiterName
            // 
            resources.ApplyResources(this.button_WaiterName, "button_WaiterName");
            this.button_WaiterName.FlatAppearance.BorderSize = 0;
            this.button_WaiterName.Name = "button_WaiterName";
            this.toolTip1.SetToolTip(this.button_WaiterName, resources.GetString("button_WaiterName.ToolTip"));
            this.button_WaiterName.UseVisualStyleBackColor = true;
            this.button_WaiterName.Click += new System.EventHandler(this.button_WaiterName_Click);
            // 
            // lblT4
            // 
            resources.ApplyResources(this.lblT4, "lblT4");
            this.lblT4.Name = "lblT4";
            this.lblT4.Click += new System.EventHandler(this.lblT4_Click);
            // 
            // lblC1
            // 
            resources.ApplyResources(this.lblC1, "lblC1");
            this.lblC1.BackColor = System.Drawing.Color.Transparent;
            this.lblC1.ForeColor = System.Drawing.Color.White;
            this.lblC1.Name = "lblC1";
            this.toolTip1.SetToolTip(this.lblC1, resources.GetString("lblC1.ToolTip"));
            this.lblC1.Click += new System.EventHandler(this.lblC1_Click);
            // 
            // lblPrinterStatus
            // 
            resources.ApplyResources(this.lblPrinterStatus, "lblPrinterStatus");
            this.lblPrinterStatus.BackColor = System.Drawing.SystemColors.Control;
            this.lblPrinterStatus.ImageList = this.imageListPrinterStatus;
            this.lblPrinterStatus.Name = "lblPrinterStatus";
            this.toolTip1.SetToolTip(this.lblPrinterStatus, resources.GetString("lblPrinterStatus.ToolTip"));
            this.lblPrinterStatus.Click += new System.EventHandler(this.lblPrinterStatus_Click);
            // 
            // imageListPrinterStatus
            // 
            this.imageListPrinterStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPrinterStatus.ImageStream")));
            this.imageListPrinterStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListPrinterStatus.Images.SetKeyName(0, "printer_green.png");
            this.imageListPrinterStatus.Images.SetKeyName(1, "printer_red.png");
            this.imageListPrinterStatus.Images.SetKeyName(2, "printer_gray.png");
            this.imageListPrinterStatus.Images.SetKeyName(3, "printer_yellow.png");
            // 
            // lblT1
            // 
            resources.ApplyResources(this.lblT1, "lblT1");
            this.lblT1.Name = "lblT1";
            this.toolTip1.SetToolTip(this.lblT1, resources.GetString("lblT1.ToolTip"));
            this.lblT1.Click += new System.EventHandler(this.lblT1_Click);
            this.lblT1.DoubleClick += new System.EventHandler(this.lblT1_DoubleClick);
            // 
            // lblDateTime
            // 
            resources.ApplyResources(this.lblDateTime, "lblDateTime");
            this.lblDateTime.Name = "lblDateTime";
            // 
            // lblver
            // 
            resources.ApplyResources(this.lblver, "lblver");
            this.lblver.BackColor = System.Drawing.Color.Transparent;
            this.lblver.Name = "lblver";
            // 
            // pnlFloorDesigns
            // 
            resources.ApplyResources(this.pnlFloorDesigns, "pnlFloorDesigns");
            this.pnlFloorDesigns.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFloorDesigns.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlFloorDesigns.Name = "pnlFloorDesigns";
            // 
            // gbControlPanel
            // 
            resources.ApplyResources(this.gbControlPanel, "gbControlPanel");
            this.gbControlPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.gbControlPanel.Name = "gbControlPanel";
            this.gbControlPanel.TabStop = false;
            this.gbControlPanel.Enter += new System.EventHandler(this.gbControlPanel_Enter);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.btn_Managment);
            this.groupBox2.Controls.Add(this.TakeOut);
            this.groupBox2.Controls.Add(this.button_NetSales);
            this.groupBox2.Controls.Add(this.Delivery);
            this.groupBox2.Controls.Add(this.button_Reserve);
            this.groupBox2.Controls.Add(this.btn_Servers);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btn_Managment
            // 
            this.btn_Managment.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.btn_Managment, "btn_Managment");
            this.btn_Managment.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Managment.FlatAppearance.BorderSize = 0;
            this.btn_Managment.Name = "btn_Managment";
            this.btn_Managment.UseVisualStyleBackColor = true;
            this.btn_Managment.Click += new System.EventHandler(this.btn_Managment_Click);
            // 
            // TakeOut
            // 
            this.TakeOut.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.TakeOut, "TakeOut");
            this.TakeOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TakeOut.FlatAppearance.BorderSize = 0;
            this.TakeOut.Name = "TakeOut";
            this.TakeOut.UseVisualStyleBackColor = true;
            this.TakeOut.Click += new System.EventHandler(this.TakeOut_Click);
            // 
            // button_NetSales
            // 
            this.button_NetSales.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button_NetSales, "button_NetSales");
            this.button_NetSales.Name = "button_NetSales";
            this.button_NetSales.UseVisualStyleBackColor = true;
            this.button_NetSales.Click += new System.EventHandler(this.button_NetSales_Click);
            // 
            // Delivery
            // 
            this.Delivery.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.Delivery, "Delivery");
            this.Delivery.Name = "Delivery";
            this.Delivery.UseVisualStyleBackColor = true;
            this.Delivery.Click += new System.EventHandler(this.button_Delivery_Click);
            // 
            // button_Reserve
            // 
            this.button_Reserve.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.button_Reserve.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button_Reserve, "button_Reserve");
            this.button_Reserve.Image = BELVANIA.Properties.Resources.Intelli_background_brown_leaf_button;
            this.button_Reserve.Name = "button_Reserve";
            this.button_Reserve.UseVisualStyleBackColor = true;
            this.button_Reserve.Click += new System.EventHandler(this.button_Reserve_Click);
            // 
            // btn_Servers
            // 
            this.btn_Servers.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btn_Servers.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btn_Servers, "btn_Servers");
            this.btn_Servers.Image = BELVANIA.Properties.Resources.Intelli_background_brown_leaf_button;
            this.btn_Servers.Name = "btn_Servers";
            this.btn_Servers.UseVisualStyleBackColor = true;
            this.btn_Servers.Click += new System.EventHandler(this.btn_Servers_Click);
            // 
            // pnlMenu
            // 
            resources.ApplyResources(this.pnlMenu, "pnlMenu");
            this.pnlMenu.Controls.Add(this.btnKT);
            this.pnlMenu.Controls.Add(this.btnSpiltBill);
            this.pnlMenu.Controls.Add(this.btnCheckOut);
            this.pnlMenu.Controls.Add(this.btnPrint);
            this.pnlMenu.Controls.Add(this.btnClearTable);
            this.pnlMenu.Controls.Add(this.btnOrder);
            this.pnlMenu.Controls.Add(this.btnAssociate);
            this.pnlMenu.Controls.Add(this.btnMoveTable);
            this.pnlMenu.Name = "pnlMenu";
            // 
            // btnKT
            // 
            resources.ApplyResources(this.btnKT, "btnKT");
            this.btnKT.Appearance = ((Namtuk.MyCommandButtonNET.ecAppearance)(10));
            this.btnKT.BackColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.btnKT.BackColorDisabled = System.Drawing.Color.LightCoral;
            this.btnKT.BackColorDown = System.Drawing.Color.FromArgb(128, 64, 64);
            this.btnKT.BackColorFocus = System.Drawing.Color.Red;
            this.btnKT.BackColorOver = System.Drawing.Color.FromArgb(192, 64, 0);
            this.btnKT.BorderColor = System.Drawing.Color.Yellow;
            this.btnKT.Depth = ((short)(2));
            this.btnKT.DepthEvent = ((Namtuk.MyCommandButtonNET.ecEvents)(1));
            this.btnKT.DropDownPicture = null;
            this.btnKT.DropDownWidth = ((short)(18));
            this.btnKT.ForeColor = System.Drawing.Color.Black;
            this.btnKT.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnKT.ForeColorDown = System.Drawing.Color.DarkRed;
            this.btnKT.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.btnKT.ForeColorOver = System.Drawing.Color.Red;
            this.btnKT.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnKT.ImageDisabled = null;
            this.btnKT.ImageDown = null;
            this.btnKT.ImageEffect = ((Namtuk.MyCommandButtonNET.ecImageEffect)(0));
            this.btnKT.ImageFocus = null;
            this.btnKT.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnKT.ImageOver = null;
            ((System.Windows.Forms.Control)(this.btnKT)).Name = "btnKT";
            this.btnKT.ShowFocus = false;
            ((System.Windows.Forms.Control)(this.btnKT)).TabStop = false;
            ((System.Windows.Forms.Control)(this.btnKT)).Tag = "";
            this.btnKT.TextEffect = ((Namtuk.MyCommandButtonNET.ecTextEffect)(2));
            this.btnKT.TextEffectSize = 1F;
            this.btnKT.TextFadeCycle = ((short)(-1));
            this.btnKT.TextFadeSpeed = ((short)(10));
            this.btnKT.TextOffset = new System.Drawing.Point(0, 0);
            this.btnKT.UseVisualStyleBackColor = false;
            // 
            // btnSpiltBill
            // 
            resources.ApplyResources(this.btnSpiltBill, "btnSpiltBill");
            this.btnSpiltBill.Appearance = ((Namtuk.MyCommandButtonNET.ecAppearance)(10));
            this.btnSpiltBill.BackColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.btnSpiltBill.BackColorDisabled = System.Drawing.Color.LightCoral;
            this.btnSpiltBill.BackColorDown = System.Drawing.Color.FromArgb(128, 64, 64);
            this.btnSpiltBill.BackColorFocus = System.Drawing.Color.Red;
            this.btnSpiltBill.BackColorOver = System.Drawing.Color.FromArgb(192, 64, 0);
            this.btnSpiltBill.BorderColor = System.Drawing.Color.Yellow;
            this.btnSpiltBill.Depth = ((short)(2));
            this.btnSpiltBill.DepthEvent = ((Namtuk.MyCommandButtonNET.ecEvents)(1));
            this.btnSpiltBill.DropDownPicture = null;
            this.btnSpiltBill.DropDownWidth = ((short)(18));
            this.btnSpiltBill.ForeColor = System.Drawing.Color.Black;
            this.btnSpiltBill.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnSpiltBill.ForeColorDown = System.Drawing.Color.DarkRed;
            this.btnSpiltBill.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.btnSpiltBill.ForeColorOver = System.Drawing.Color.Red;
            this.btnSpiltBill.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnSpiltBill.ImageDisabled = null;
            this.btnSpiltBill.ImageDown = null;
            this.btnSpiltBill.ImageEffect = ((Namtuk.MyCommandButtonNET.ecImageEffect)(0));
            this.btnSpiltBill.ImageFocus = null;
            this.btnSpiltBill.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnSpiltBill.ImageOver = null;
            ((System.Windows.Forms.Control)(this.btnSpiltBill)).Name = "btnSpiltBill";
            this.btnSpiltBill.ShowFocus = false;
            ((System.Windows.Forms.Control)(this.btnSpiltBill)).TabStop = false;
            ((System.Windows.Forms.Control)(this.btnSpiltBill)).Tag = "";
            this.btnSpiltBill.TextEffect = ((Namtuk.MyCommandButtonNET.ecTextEffect)(2));
            this.btnSpiltBill.TextEffectSize = 1F;
            this.btnSpiltBill.TextFadeCycle = ((short)(-1));
            this.btnSpiltBill.TextFadeSpeed = ((short)(10));
            this.btnSpiltBill.TextOffset = new System.Drawing.Point(0, 0);
            this.btnSpiltBill.UseVisualStyleBackColor = false;
            // 
            // btnCheckOut
            // 
            this.btnCheckOut.Appearance = ((Namtuk.MyCommandButtonNET.ecAppearance)(10));
            this.btnCheckOut.BackColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.btnCheckOut.BackColorDisabled = System.Drawing.Color.LightCoral;
            this.btnCheckOut.BackColorDown = System.Drawing.Color.FromArgb(128, 64, 64);
            this.btnCheckOut.BackColorFocus = System.Drawing.Color.Red;
            this.btnCheckOut.BackColorOver = System.Drawing.Color.FromArgb(192, 64, 0);
            resources.ApplyResources(this.btnCheckOut, "btnCheckOut");
            this.btnCheckOut.BorderColor = System.Drawing.Color.Yellow;
            this.btnCheckOut.Depth = ((short)(2));
            this.btnCheckOut.DepthEvent = ((Namtuk.MyCommandButtonNET.ecEvents)(1));
            this.btnCheckOut.DropDownPicture = null;
            this.btnCheckOut.DropDownWidth = ((short)(18));
            this.btnCheckOut.ForeColor = System.Drawing.Color.Black;
            this.btnCheckOut.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnCheckOut.ForeColorDown = System.Drawing.Color.DarkRed;
            this.btnCheckOut.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.btnCheckOut.ForeColorOver = System.Drawing.Color.Red;
            this.btnCheckOut.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnCheckOut.ImageDisabled = null;
            this.btnCheckOut.ImageDown = null;
            this.btnCheckOut.ImageEffect = ((Namtuk.MyCommandButtonNET.ecImageEffect)(0));
            this.btnCheckOut.ImageFocus = null;
            this.btnCheckOut.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnCheckOut.ImageOver = null;
            ((System.Windows.Forms.Control)(this.btnCheckOut)).Name = "btnCheckOut";
            this.btnCheckOut.ShowFocus = false;
            ((System.Windows.Forms.Control)(this.btnCheckOut)).TabStop = false;
            ((System.Windows.Forms.Control)(this.btnCheckOut)).Tag = "";
            this.btnCheckOut.TextEffect = ((Namtuk.MyCommandButtonNET.ecTextEffect)(2));
            this.btnCheckOut.TextEffectSize = 1F;
            this.btnCheckOut.TextFadeCycle = ((short)(-1));
            this.btnCheckOut.TextFadeSpeed = ((short)(10));
            this.btnCheckOut.TextOffset = new System.Drawing.Point(0, 0);
            this.btnCheckOut.UseVisualStyleBackColor = false;
            // 
            // btnPrint
            // 
            this.btnPrint.Appearance = ((Namtuk.MyCommandButtonNET.ecAppearance)(10));
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.btnPrint.BackColorDisabled = System.Drawing.Color.LightCoral;
            this.btnPrint.BackColorDown = System.Drawing.Color.FromArgb(128, 64, 64);
            this.btnPrint.BackColorFocus = System.Drawing.Color.Red;
            this.btnPrint.BackColorOver = System.Drawing.Color.FromArgb(192, 64, 0);
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.BorderColor = System.Drawing.Color.Yellow;
            this.btnPrint.Depth = ((short)(2));
            this.btnPrint.DepthEvent = ((Namtuk.MyCommandButtonNET.ecEvents)(1));
            this.btnPrint.DropDownPicture = null;
            this.btnPrint.DropDownWidth = ((short)(18));
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnPrint.ForeColorDown = System.Drawing.Color.DarkRed;
            this.btnPrint.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.btnPrint.ForeColorOver = System.Drawing.Color.Red;
            this.btnPrint.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnPrint.ImageDisabled = null;
            this.btnPrint.ImageDown = null;
            this.btnPrint.ImageEffect = ((Namtuk.MyCommandButtonNET.ecImageEffect)(0));
            this.btnPrint.ImageFocus = null;
            this.btnPrint.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnPrint.ImageOver = null;
            ((System.Windows.Forms.Control)(this.btnPrint)).Name = "btnPrint";
            this.btnPrint.ShowFocus = false;
            ((System.Windows.Forms.Control)(this.btnPrint)).TabStop = false;
            ((System.Windows.Forms.Control)(this.btnPrint)).Tag = "";
            this.btnPrint.TextEffect = ((Namtuk.MyCommandButtonNET.ecTextEffect)(2));
            this.btnPrint.TextEffectSize = 1F;
            this.btnPrint.TextFadeCycle = ((short)(-1));
            this.btnPrint.TextFadeSpeed = ((short)(10));
            this.btnPrint.TextOffset = new System.Drawing.Point(0, 0);
            this.btnPrint.UseVisualStyleBackColor = false;
            // 
            // btnClearTable
            // 
            this.btnClearTable.Appearance = ((Namtuk.MyCommandButtonNET.ecAppearance)(10));
            this.btnClearTable.BackColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.btnClearTable.BackColorDisabled = System.Drawing.Color.LightCoral;
            this.btnClearTable.BackColorDown = System.Drawing.Color.FromArgb(128, 64, 64);
            this.btnClearTable.BackColorFocus = System.Drawing.Color.Red;
            this.btnClearTable.BackColorOver = System.Drawing.Color.FromArgb(192, 64, 0);
            resources.ApplyResources(this.btnClearTable, "btnClearTable");
            this.btnClearTable.BorderColor = System.Drawing.Color.Yellow;
            this.btnClearTable.Depth = ((short)(2));
            this.btnClearTable.DepthEvent = ((Namtuk.MyCommandButtonNET.ecEvents)(1));
            this.btnClearTable.DropDownPicture = null;
            this.btnClearTable.DropDownWidth = ((short)(18));
            this.btnClearTable.ForeColor = System.Drawing.Color.Black;
            this.btnClearTable.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnClearTable.ForeColorDown = System.Drawing.Color.DarkRed;
            this.btnClearTable.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.btnClearTable.ForeColorOver = System.Drawing.Color.Red;
            this.btnClearTable.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnClearTable.ImageDisabled = null;
            this.btnClearTable.ImageDown = null;
            this.btnClearTable.ImageEffect = ((Namtuk.MyCommandButtonNET.ecImageEffect)(0));
            this.btnClearTable.ImageFocus = null;
            this.btnClearTable.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnClearTable.ImageOver = null;
            ((System.Windows.Forms.Control)(this.btnClearTable)).Name = "btnClearTable";
            this.btnClearTable.ShowFocus = false;
            ((System.Windows.Forms.Control)(this.btnClearTable)).TabStop = false;
            ((System.Windows.Forms.Control)(this.btnClearTable)).Tag = "";
            this.btnClearTable.TextEffect = ((Namtuk.MyCommandButtonNET.ecTextEffect)(2));
            this.btnClearTable.TextEffectSize = 1F;
            this.btnClearTable.TextFadeCycle = ((short)(-1));
            this.btnClearTable.TextFadeSpeed = ((short)(10));
            this.btnClearTable.TextOffset = new System.Drawing.Point(0, 0);
            this.btnClearTable.UseVisualStyleBackColor = false;
            // 
            // btnOrder
            // 
            this.btnOrder.Appearance = ((Namtuk.MyCommandButtonNET.ecAppearance)(10));
            this.btnOrder.BackColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.btnOrder.BackColorDisabled = System.Drawing.Color.LightCoral;
            this.btnOrder.BackColorDown = System.Drawing.Color.FromArgb(128, 64, 64);
            this.btnOrder.BackColorFocus = System.Drawing.Color.Red;
            this.btnOrder.BackColorOver = System.Drawing.Color.FromArgb(192, 64, 0);
            resources.ApplyResources(this.btnOrder, "btnOrder");
            this.btnOrder.BorderColor = System.Drawing.Color.Yellow;
            this.btnOrder.Depth = ((short)(2));
            this.btnOrder.DepthEvent = ((Namtuk.MyCommandButtonNET.ecEvents)(1));
            this.btnOrder.DropDownPicture = null;
            this.btnOrder.DropDownWidth = ((short)(18));
            this.btnOrder.ForeColor = System.Drawing.Color.Black;
            this.btnOrder.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOrder.ForeColorDown = System.Drawing.Color.DarkRed;
            this.btnOrder.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.btnOrder.ForeColorOver = System.Drawing.Color.Red;
            this.btnOrder.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOrder.ImageDisabled = null;
            this.btnOrder.ImageDown = null;
            this.btnOrder.ImageEffect = ((Namtuk.MyCommandButtonNET.ecImageEffect)(0));
            this.btnOrder.ImageFocus = null;
            this.btnOrder.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOrder.ImageOver = null;
            ((System.Windows.Forms.Control)(this.btnOrder)).Name = "btnOrder";
            this.btnOrder.ShowFocus = false;
            ((System.Windows.Forms.Control)(this.btnOrder)).TabStop = false;
            ((System.Windows.Forms.Control)(this.btnOrder)).Tag = "";
            this.btnOrder.TextEffect = ((Namtuk.MyCommandButtonNET.ecTextEffect)(2));
            this.btnOrder.TextEffectSize = 1F;
            this.btnOrder.TextFadeCycle = ((short)(-1));
            this.btnOrder.TextFadeSpeed = ((short)(10));
            this.btnOrder.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOrder.UseVisualStyleBackColor = false;
            // 
            // btnAssociate
            // 
            this.btnAssociate.Appearance = ((Namtuk.MyCommandButtonNET.ecAppearance)(10));
            this.btnAssociate.BackColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.btnAssociate.BackColorDisabled = System.Drawing.Color.LightCoral;
            this.btnAssociate.BackColorDown = System.Drawing.Color.FromArgb(128, 64, 64);
            this.btnAssociate.BackColorFocus = System.Drawing.Color.Red;
            this.btnAssociate.BackColorOver = System.Drawing.Color.FromArgb(192, 64, 0);
            resources.ApplyResources(this.btnAssociate, "btnAssociate");
            this.btnAssociate.BorderColor = System.Drawing.Color.Yellow;
            this.btnAssociate.Depth = ((short)(2));
            this.btnAssociate.DepthEvent = ((Namtuk.MyCommandButtonNET.ecEvents)(1));
            this.btnAssociate.DropDownPicture = null;
            this.btnAssociate.DropDownWidth = ((short)(18));
            this.btnAssociate.ForeColor = System.Drawing.Color.Black;
            this.btnAssociate.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnAssociate.ForeColorDown = System.Drawing.Color.DarkRed;
            this.btnAssociate.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.btnAssociate.ForeColorOver = System.Drawing.Color.Red;
            this.btnAssociate.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnAssociate.ImageDisabled = null;
            this.btnAssociate.ImageDown = null;
            this.btnAssociate.ImageEffect = ((Namtuk.MyCommandButtonNET.ecImageEffect)(0));
            this.btnAssociate.ImageFocus = null;
            this.btnAssociate.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnAssociate.ImageOver = null;
            ((System.Windows.Forms.Control)(this.btnAssociate)).Name = "btnAssociate";
            this.btnAssociate.ShowFocus = false;
            ((System.Windows.Forms.Control)(this.btnAssociate)).TabStop = false;
            ((System.Windows.Forms.Control)(this.btnAssociate)).Tag = "";
            this.btnAssociate.TextEffect = ((Namtuk.MyCommandButtonNET.ecTextEffect)(2));
            this.btnAssociate.TextEffectSize = 1F;
            this.btnAssociate.TextFadeCycle = ((short)(-1));
            this.btnAssociate.TextFadeSpeed = ((short)(10));
            this.btnAssociate.TextOffset = new System.Drawing.Point(0, 0);
            this.btnAssociate.UseVisualStyleBackColor = false;
            // 
            // btnMoveTable
            // 
            this.btnMoveTable.Appearance = ((Namtuk.MyCommandButtonNET.ecAppearance)(10));
            this.btnMoveTable.BackColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.btnMoveTable.BackColorDisabled = System.Drawing.Color.LightCoral;
            this.btnMoveTable.BackColorDown = System.Drawing.Color.FromArgb(128, 64, 64);
            this.btnMoveTable.BackColorFocus = System.Drawing.Color.Red;
            this.btnMoveTable.BackColorOver = System.Drawing.Color.FromArgb(192, 64, 0);
            resources.ApplyResources(this.btnMoveTable, "btnMoveTable");
            this.btnMoveTable.BorderColor = System.Drawing.Color.Yellow;
            this.btnMoveTable.Depth = ((short)(2));
            this.btnMoveTable.DepthEvent = ((Namtuk.MyCommandButtonNET.ecEvents)(1));
            this.btnMoveTable.DropDownPicture = null;
            this.btnMoveTable.DropDownWidth = ((short)(18));
            this.btnMoveTable.ForeColor = System.Drawing.Color.Black;
            this.btnMoveTable.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnMoveTable.ForeColorDown = System.Drawing.Color.DarkRed;
            this.btnMoveTable.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.btnMoveTable.ForeColorOver = System.Drawing.Color.Red;
            this.btnMoveTable.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnMoveTable.ImageDisabled = null;
            this.btnMoveTable.ImageDown = null;
            this.btnMoveTable.ImageEffect = ((Namtuk.MyCommandButtonNET.ecImageEffect)(0));
            this.btnMoveTable.ImageFocus = null;
            this.btnMoveTable.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnMoveTable.ImageOver = null;
            ((System.Windows.Forms.Control)(this.btnMoveTable)).Name = "btnMoveTable";
            this.btnMoveTable.ShowFocus = false;
            ((System.Windows.Forms.Control)(this.btnMoveTable)).TabStop = false;
            ((System.Windows.Forms.Control)(this.btnMoveTable)).Tag = "";
            this.btnMoveTable.TextEffect = ((Namtuk.MyCommandButtonNET.ecTextEffect)(2));
            this.btnMoveTable.TextEffectSize = 1F;
            this.btnMoveTable.TextFadeCycle = ((short)(-1));
            this.btnMoveTable.TextFadeSpeed = ((short)(10));
            this.btnMoveTable.TextOffset = new System.Drawing.Point(0, 0);
            this.btnMoveTable.UseVisualStyleBackColor = false;
            // 
            // pnlFloorPlan
            // 
            resources.ApplyResources(this.pnlFloorPlan, "pnlFloorPlan");
            this.pnlFloorPlan.BackColor = System.Drawing.Color.Transparent;
            this.pnlFloorPlan.BackgroundImage = BELVANIA.Properties.Resources.IB_silver_leaf;
            this.pnlFloorPlan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFloorPlan.Controls.Add(this.LblPrinterError);
            this.pnlFloorPlan.Controls.Add(this.pnlTableListSummary);
            this.pnlFloorPlan.Controls.Add(this.btnInfo);
            this.pnlFloorPlan.Controls.Add(this.lblTableInfo);
            this.pnlFloorPlan.Name = "pnlFloorPlan";
            // 
            // LblPrinterError
            // 
            resources.ApplyResources(this.LblPrinterError, "LblPrinterError");
            this.LblPrinterError.BackColor = System.Drawing.Color.Red;
            this.LblPrinterError.ForeColor = System.Drawing.Color.White;
            this.LblPrinterError.Name = "LblPrinterError";
            // 
            // pnlTableListSummary
            // 
            this.pnlTableListSummary.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlTableListSummary.Controls.Add(this.btnDown);
            this.pnlTableListSummary.Controls.Add(this.btnUp);
            this.pnlTableListSummary.Controls.Add(this.dataGridViewTableListSummary);
            resources.ApplyResources(this.pnlTableListSummary, "pnlTableListSummary");
            this.pnlTableListSummary.Name = "pnlTableListSummary";
            // 
            // btnDown
            // 
            this.btnDown.AllowDrop = true;
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.BackgroundImage = BELVANIA.Properties.Resources.ArrowDown;
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.AllowDrop = true;
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.BackgroundImage = BELVANIA.Properties.Resources.ArrowUp;
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // dataGridViewTableListSummary
            // 
            this.dataGridViewTableListSummary.AllowUserToAddRows = false;
            this.dataGridViewTableListSummary.AllowUserToDeleteRows = false;
            this.dataGridViewTableListSummary.AllowUserToResizeColumns = false;
            this.dataGridViewTableListSummary.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewTableListSummary, "dataGridViewTableListSummary");
            this.dataGridViewTableListSummary.BackgroundColor = System.Drawing.SystemColors.ControlDark;
            this.dataGridViewTableListSummary.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTableListSummary.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTableListSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewTableListSummary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnTable,
            this.ColumnOrder,
            this.ColumnStartTime,
            this.ColumnDinnerTime,
            this.ColumnAmount,
            this.ColumnGuestCount,
            this.ColumnStatus});
            this.dataGridViewTableListSummary.MultiSelect = false;
            this.dataGridViewTableListSummary.Name = "dataGridViewTableListSummary";
            this.dataGridViewTableListSummary.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTableListSummary.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTableListSummary.RowHeadersVisible = false;
            this.dataGridViewTableListSummary.RowTemplate.Height = 23;
            this.dataGridViewTableListSummary.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTableListSummary.ShowCellErrors = false;
            this.dataGridViewTableListSummary.ShowCellToolTips = false;
            this.dataGridViewTableListSummary.ShowEditingIcon = false;
            this.dataGridViewTableListSummary.ShowRowErrors = false;
            this.dataGridViewTableListSummary.TabStop = false;
            // 
            // ColumnTable
            // 
            resources.ApplyResources(this.ColumnTable, "ColumnTable");
            this.ColumnTable.Name = "ColumnTable";
            // 
            // ColumnOrder
            // 
            resources.ApplyResources(this.ColumnOrder, "ColumnOrder");
            this.ColumnOrder.Name = "ColumnOrder";
            // 
            // ColumnStartTime
            // 
            dataGridViewCellStyle3.Format = "t";
            dataGridViewCellStyle3.NullValue = null;
            this.ColumnStartTime.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.ColumnStartTime, "ColumnStartTime");
            this.ColumnStartTime.Name = "ColumnStartTime";
            // 
            // ColumnDinnerTime
            // 
            dataGridViewCellStyle4.Format = "t";
            dataGridViewCellStyle4.NullValue = null;
            this.ColumnDinnerTime.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.ColumnDinnerTime, "ColumnDinnerTime");
            this.ColumnDinnerTime.Name = "ColumnDinnerTime";
            // 
            // ColumnAmount
            // 
            dataGridViewCellStyle5.Format = "C2";
            dataGridViewCellStyle5.NullValue = "0";
            this.ColumnAmount.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.ColumnAmount, "ColumnAmount");
            this.ColumnAmount.Name = "ColumnAmount";
            // 
            // ColumnGuestCount
            // 
            dataGridViewCellStyle6.Format = "N0";
            dataGridViewCellStyle6.NullValue = "0";
            this.ColumnGuestCount.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.ColumnGuestCount, "ColumnGuestCount");
            this.ColumnGuestCount.Name = "ColumnGuestCount";
            // 
            // ColumnStatus
            // 
            resources.ApplyResources(this.ColumnStatus, "ColumnStatus");
            this.ColumnStatus.Name = "ColumnStatus";
            // 
            // btnInfo
            // 
            resources.ApplyResources(this.btnInfo, "btnInfo");
            this.btnInfo.FlatAppearance.BorderSize = 0;
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // lblTableInfo
            // 
            resources.ApplyResources(this.lblTableInfo, "lblTableInfo");
            this.lblTableInfo.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblTableInfo.Name = "lblTableInfo";
            this.lblTableInfo.Click += new System.EventHandler(this.lblTableInfo_Click);
            // 
            // frmValnoLor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMenu);
            this.Controls.Add(this.AllFloorPlans);
            this.Controls.Add(this.pnlFloorPlan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmValnoLor";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmValnoLor_Load);
            this.AllFloorPlans.ResumeLayout(false);
            this.AllFloorPlans.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.pnlMenu.ResumeLayout(false);
            this.pnlFloorPlan.ResumeLayout(false);
            this.pnlFloorPlan.PerformLayout();
            this.pnlTableListSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTableListSummary)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
