using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA.QuickMeal
{
	public partial class POSFormQuickMeal : System.Windows.Forms.Form
	{
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary> 
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POSFormQuickMeal));
            this.pnlCategory = new System.Windows.Forms.Panel();
            this.pnlProduct = new System.Windows.Forms.Panel();
            this.pnlOrder = new System.Windows.Forms.Panel();
            this.pnlOrderNum = new System.Windows.Forms.Panel();
            this.lblTableNumberClear = new System.Windows.Forms.Label();
            this.lblTableNumberOK = new System.Windows.Forms.Label();
            this.lblTableNumberDel = new System.Windows.Forms.Label();
            this.lblTableNumber0 = new System.Windows.Forms.Label();
            this.lblTableNumber9 = new System.Windows.Forms.Label();
            this.lblTableNumber8 = new System.Windows.Forms.Label();
            this.lblTableNumber7 = new System.Windows.Forms.Label();
            this.lblTableNumber6 = new System.Windows.Forms.Label();
            this.lblTableNumber5 = new System.Windows.Forms.Label();
            this.lblTableNumber4 = new System.Windows.Forms.Label();
            this.lblTableNumber3 = new System.Windows.Forms.Label();
            this.lblTableNumber2 = new System.Windows.Forms.Label();
            this.lblTableNumber1 = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblOrderTime = new System.Windows.Forms.Label();
            this.lblTerminalName = new System.Windows.Forms.Label();
            this.lblNowTime = new System.Windows.Forms.Label();
            this.myCommandButtonNET1 = new Namtuk.MyCommandButtonNET();
            this.btnEditItemQty = new Namtuk.MyCommandButtonNET();
            this.btnSendOrder = new Namtuk.MyCommandButtonNET();
            this.btnRecipes = new Namtuk.MyCommandButtonNET();
            this.btnDelOrder = new Namtuk.MyCommandButtonNET();
            this.btnHold = new Namtuk.MyCommandButtonNET();
            this.btnDeleteItem = new Namtuk.MyCommandButtonNET();
            this.btnModifier = new Namtuk.MyCommandButtonNET();
            this.btnBarPrint = new Namtuk.MyCommandButtonNET();
            this.btnBarPay = new Namtuk.MyCommandButtonNET();
            this.lblTotal = new System.Windows.Forms.Label();
            this.pnlTotal = new System.Windows.Forms.Panel();
            this.btnWx = new System.Windows.Forms.Button();
            this.lblGuest = new System.Windows.Forms.Label();
            this.lblPrint = new System.Windows.Forms.Label();
            this.LblCustomer = new System.Windows.Forms.Label();
            this.pnlOther = new System.Windows.Forms.Panel();
            this.gbOrder = new System.Windows.Forms.GroupBox();
            this.btnOrderAddRound = new Namtuk.MyCommandButtonNET();
            this.btnLanguage = new Namtuk.MyCommandButtonNET();
            this.btnChangeServer = new Namtuk.MyCommandButtonNET();
            this.btnDiscountOrder = new Namtuk.MyCommandButtonNET();
            this.btnChangeSeat = new Namtuk.MyCommandButtonNET();
            this.btnMergeTable = new Namtuk.MyCommandButtonNET();
            this.btnMoveTable = new Namtuk.MyCommandButtonNET();
            this.btnService = new Namtuk.MyCommandButtonNET();
            this.btnOrderGuest = new Namtuk.MyCommandButtonNET();
            this.btnOrderChangeServer = new Namtuk.MyCommandButtonNET();
            this.btnOrderPriority = new Namtuk.MyCommandButtonNET();
            this.btnOrderAddNew = new Namtuk.MyCommandButtonNET();
            this.btnHoldOrder = new Namtuk.MyCommandButtonNET();
            this.BtnCustomers = new Namtuk.MyCommandButtonNET();
            this.BtnOrderPrintList = new Namtuk.MyCommandButtonNET();
            this.btnOrderTips = new Namtuk.MyCommandButtonNET();
            this.btnOrderChangeUser = new Namtuk.MyCommandButtonNET();
            this.btnOrderMarkSent = new Namtuk.MyCommandButtonNET();
            this.btnOrderHoldTime = new Namtuk.MyCommandButtonNET();
            this.btnOrderReprint = new Namtuk.MyCommandButtonNET();
            this.btnOrderRepeat = new Namtuk.MyCommandButtonNET();
            this.gbItem = new System.Windows.Forms.GroupBox();
            this.btnOpenItem = new Namtuk.MyCommandButtonNET();
            this.btnDiscountItem = new Namtuk.MyCommandButtonNET();
            this.btnItemChangeServer = new Namtuk.MyCommandButtonNET();
            this.btnItemChangeUser = new Namtuk.MyCommandButtonNET();
            this.btnItemMoveItem = new Namtuk.MyCommandButtonNET();
            this.btnItemRegen = new Namtuk.MyCommandButtonNET();
            this.btnItemMarkSent = new Namtuk.MyCommandButtonNET();
            this.btnItemHoldTime = new Namtuk.MyCommandButtonNET();
            this.btnItemReprint = new Namtuk.MyCommandButtonNET();
            this.btnItemRepeat = new Namtuk.MyCommandButtonNET();
            this.btnManage = new Namtuk.MyCommandButtonNET();
            this.btnQuickOrder = new Namtuk.MyCommandButtonNET();
            this.btnTakeOut = new Namtuk.MyCommandButtonNET();
            this.btnOther = new Namtuk.MyCommandButtonNET();
            this.pnlQO = new System.Windows.Forms.Panel();
            this.btnOption = new Namtuk.MyCommandButtonNET();
            this.posNumberPad = new BELVANIA.Forms.Controls.POSNumPad4();
            this.btnOrderNumber = new System.Windows.Forms.Button();
            this.btnTableNumber = new System.Windows.Forms.Button();
            this.LblTableTotal = new System.Windows.Forms.Label();
            this.btnHoldNext = new Namtuk.MyCommandButtonNET();
            this.btnBarExit = new Namtuk.MyCommandButtonNET();
            this.LblPrinterStatus = new System.Windows.Forms.Label();
            this.btnDelivery = new Namtuk.MyCommandButtonNET();
            this.pnlShowOrder = new System.Windows.Forms.Panel();
            this.pnlOrder.SuspendLayout();
            this.pnlOrderNum.SuspendLayout();
            this.pnlTotal.SuspendLayout();
            this.pnlOther.SuspendLayout();
            this.gbOrder.SuspendLayout();
            this.gbItem.SuspendLayout();
            this.pnlShowOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCategory
            // 
            this.pnlCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCategory.BackColor = System.Drawing.Color.Transparent;
            this.pnlCategory.Location = new System.Drawing.Point(402, 446);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Size = new System.Drawing.Size(529, 285);
            this.pnlCategory.TabIndex = 5;
            // 
            // pnlProduct
            // 
            this.pnlProduct.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProduct.BackColor = System.Drawing.Color.Transparent;
            this.pnlProduct.Location = new System.Drawing.Point(402, 75);
            this.pnlProduct.Name = "pnlProduct";
            this.pnlProduct.Size = new System.Drawing.Size(529, 370);
            this.pnlProduct.TabIndex = 3;
            this.pnlProduct.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlProduct_Paint);
            // 
            // pnlOrder
            // 
            this.pnlOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOrder.BackColor = System.Drawing.Color.White;
            this.pnlOrder.Controls.Add(this.pnlOrderNum);
            this.pnlOrder.Location = new System.Drawing.Point(4, 78);
            this.pnlOrder.Name = "pnlOrder";
            this.pnlOrder.Size = new System.Drawing.Size(385, 428);
            this.pnlOrder.TabIndex = 1;
            // 
            // pnlOrderNum
            // 
            this.pnlOrderNum.Controls.Add(this.lblTableNumberClear);
            this.pnlOrderNum.Controls.Add(this.lblTableNumberOK);
            this.pnlOrderNum.Controls.Add(this.lblTableNumberDel);
            this.pnlOrderNum.Controls.Add(this.lblTableNumber0);
            this.pnlOrderNum.Controls.Add(this.lblTableNumber9);
            this.pnlOrderNum.Controls.Add(this.lblTableNumber8);
            this.pnlOrderNum.Controls.Add(this.lblTableNumber7);
            this.pnlOrderNum.Controls.Add(this.lblTableNumber6);
            this.pnlOrderNum.Controls.Add(this.lblTableNumber5);
            this.pnlOrderNum.Controls.Add(this.lblTableNumber4);
            this.pnlOrderNum.Controls.Add(this.lblTableNumber3);
            this.pnlOrderNum.Controls.Add(this.lblTableNumber2);
            this.pnlOrderNum.Controls.Add(this.lblTableNumber1);
            this.pnlOrderNum.Location = new System.Drawing.Point(4, 3);
            this.pnlOrderNum.Name = "pnlOrderNum";
            this.pnlOrderNum.Size = new System.Drawing.Size(381, 316);
            this.pnlOrderNum.TabIndex = 65;
            this.pnlOrderNum.Visible = false;
            // 
            // lblTableNumberClear
            // 
            this.lblTableNumberClear.BackColor = System.Drawing.SystemColors.Window;
            this.lblTableNumberClear.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTableNumberClear.Location = new System.Drawing.Point(90, 233);
            this.lblTableNumberClear.Name = "lblTableNumberClear";
            this.lblTableNumberClear.Size = new System.Drawing.Size(164, 70);
            this.lblTableNumberClear.TabIndex = 12;
            this.lblTableNumberClear.Text = "清空";
            this.lblTableNumberClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTableNumberClear.Click += new System.EventHandler(this.lblTableNumberClear_Click);
            // 
            // lblTableNumberOK
            // 
            this.lblTableNumberOK.BackColor = System.Drawing.SystemColors.Window;
            this.lblTableNumberOK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTableNumberOK.Location = new System.Drawing.Point(260, 156);
            this.lblTableNumberOK.Name = "lblTableNumberOK";
            this.lblTableNumberOK.Size = new System.Drawing.Size(115, 147);
            this.lblTableNumberOK.TabIndex = 11;
            this.lblTableNumberOK.Text = "确定";
            this.lblTableNumberOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTableNumberOK.Click += new System.EventHandler(this.lblTableNumberOK_Click);
            // 
            // lblTableNumberDel
            // 
            this.lblTableNumberDel.BackColor = System.Drawing.SystemColors.Window;
            this.lblTableNumberDel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTableNumberDel.Location = new System.Drawing.Point(260, 5);
            this.lblTableNumberDel.Name = "lblTableNumberDel";
            this.lblTableNumberDel.Size = new System.Drawing.Size(115, 144);
            this.lblTableNumberDel.TabIndex = 10;
            this.lblTableNumberDel.Text = "<-";
            this.lblTableNumberDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTableNumberDel.Click += new System.EventHandler(this.lblTableNumberDel_Click);
            // 
            // lblTableNumber0
            // 
            this.lblTableNumber0.BackColor = System.Drawing.SystemColors.Window;
            this.lblTableNumber0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTableNumber0.Location = new System.Drawing.Point(3, 233);
            this.lblTableNumber0.Name = "lblTableNumber0";
            this.lblTableNumber0.Size = new System.Drawing.Size(80, 70);
            this.lblTableNumber0.TabIndex = 9;
            this.lblTableNumber0.Text = "0";
            this.lblTableNumber0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTableNumber0.Click += new System.EventHandler(this.lblTableNumber0_Click);
            // 
            // lblTableNumber9
            // 
            this.lblTableNumber9.BackColor = System.Drawing.SystemColors.Window;
            this.lblTableNumber9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTableNumber9.Location = new System.Drawing.Point(174, 156);
            this.lblTableNumber9.Name = "lblTableNumber9";
            this.lblTableNumber9.Size = new System.Drawing.Size(80, 70);
            this.lblTableNumber9.TabIndex = 8;
            this.lblTableNumber9.Text = "9";
            this.lblTableNumber9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTableNumber9.Click += new System.EventHandler(this.lblTableNumber9_Click);
            // 
            // lblTableNumber8
            // 
            this.lblTableNumber8.BackColor = System.Drawing.SystemColors.Window;
            this.lblTableNumber8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTableNumber8.Location = new System.Drawing.Point(89, 156);
            this.lblTableNumber8.Name = "lblTableNumber8";
            this.lblTableNumber8.Size = new System.Drawing.Size(80, 70);
            this.lblTableNumber8.TabIndex = 7;
            this.lblTableNumber8.Text = "8";
            this.lblTableNumber8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTableNumber8.Click += new System.EventHandler(this.lblTableNumber8_Click);
            // 
            // lblTableNumber7
            // 
            this.lblTableNumber7.BackColor = System.Drawing.SystemColors.Window;
            this.lblTableNumber7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTableNumber7.Location = new System.Drawing.Point(4, 156);
            this.lblTableNumber7.Name = "lblTableNumber7";
            this.lblTableNumber7.Size = new System.Drawing.Size(80, 70);
            this.lblTableNumber7.TabIndex = 6;
            this.lblTableNumber7.Text = "7";
            this.lblTableNumber7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTableNumber7.Click += new System.EventHandler(this.lblTableNumber7_Click);
            // 
            // lblTableNumber6
            // 
            this.lblTableNumber6.BackColor = System.Drawing.SystemColors.Window;
            this.lblTableNumber6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTableNumber6.Location = new System.Drawing.Point(174, 80);
            this.lblTableNumber6.Name = "lblTableNumber6";
            this.lblTableNumber6.Size = new System.Drawing.Size(80, 70);
            this.lblTableNumber6.TabIndex = 5;
            this.lblTableNumber6.Text = "6";
            this.lblTableNumber6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTableNumber6.Click += new System.EventHandler(this.lblTableNumber6_Click);
            // 
            // lblTableNumber5
            // 
            this.lblTableNumber5.BackColor = System.Drawing.SystemColors.Window;
            this.lblTableNumber5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTableNumber5.Location = new System.Drawing.Point(89, 80);
            this.lblTableNumber5.Name = "lblTableNumber5";
            this.lblTableNumber5.Size = new System.Drawing.Size(80, 70);
            this.lblTableNumber5.TabIndex = 4;
            this.lblTableNumber5.Text = "5";
            this.lblTableNumber5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTableNumber5.Click += new System.EventHandler(this.lblTableNumber5_Click);
            // 
            // lblTableNumber4
            // 
            this.lblTableNumber4.BackColor = System.Drawing.SystemColors.Window;
            this.lblTableNumber4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTableNumber4.Location = new System.Drawing.Point(4, 79);
            this.lblTableNumber4.Name = "lblTableNumber4";
            this.lblTableNumber4.Size = new System.Drawing.Size(80, 70);
            this.lblTableNumber4.TabIndex = 3;
            this.lblTableNumber4.Text = "4";
            this.lblTableNumber4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTableNumber4.Click += new System.EventHandler(this.lblTableNumber4_Click);
            // 
            // lblTableNumber3
            // 
            this.lblTableNumber3.BackColor = System.Drawing.SystemColors.Window;
            this.lblTableNumber3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTableNumber3.Location = new System.Drawing.Point(174, 4);
            this.lblTableNumber3.Name = "lblTableNumber3";
            this.lblTableNumber3.Size = new System.Drawing.Size(80, 70);
            this.lblTableNumber3.TabIndex = 2;
            this.lblTableNumber3.Text = "3";
            this.lblTableNumber3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTableNumber3.Click += new System.EventHandler(this.lblTableNumber3_Click);
            // 
            // lblTableNumber2
            // 
            this.lblTableNumber2.BackColor = System.Drawing.SystemColors.Window;
            this.lblTableNumber2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTableNumber2.Location = new System.Drawing.Point(89, 4);
            this.lblTableNumber2.Name = "lblTableNumber2";
            this.lblTableNumber2.Size = new System.Drawing.Size(80, 70);
            this.lblTableNumber2.TabIndex = 1;
            this.lblTableNumber2.Text = "2";
            this.lblTableNumber2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTableNumber2.Click += new System.EventHandler(this.lblTableNumber2_Click);
            // 
            // lblTableNumber1
            // 
            this.lblTableNumber1.BackColor = System.Drawing.SystemColors.Window;
            this.lblTableNumber1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTableNumber1.Location = new System.Drawing.Point(4, 4);
            this.lblTableNumber1.Name = "lblTableNumber1";
            this.lblTableNumber1.Size = new System.Drawing.Size(80, 70);
            this.lblTableNumber1.TabIndex = 0;
            this.lblTableNumber1.Text = "1";
            this.lblTableNumber1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTableNumber1.Click += new System.EventHandler(this.lblTableNumber1_Click);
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
            this.lblOrderTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblOrderTime.AutoSize = true;
            this.lblOrderTime.BackColor = System.Drawing.Color.Transparent;
            this.lblOrderTime.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.lblOrderTime.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblOrderTime.Location = new System.Drawing.Point(7, 751);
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
            this.lblTerminalName.Location = new System.Drawing.Point(867, 852);
            this.lblTerminalName.Name = "lblTerminalName";
            this.lblTerminalName.Size = new System.Drawing.Size(0, 12);
            this.lblTerminalName.TabIndex = 14;
            // 
            // lblNowTime
            // 
            this.lblNowTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNowTime.BackColor = System.Drawing.Color.Transparent;
            this.lblNowTime.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.lblNowTime.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblNowTime.Location = new System.Drawing.Point(848, 748);
            this.lblNowTime.Name = "lblNowTime";
            this.lblNowTime.Size = new System.Drawing.Size(161, 18);
            this.lblNowTime.TabIndex = 15;
            this.lblNowTime.Text = "item:10:26 AM";
            this.lblNowTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // myCommandButtonNET1
            // 
            this.myCommandButtonNET1.BackColor = System.Drawing.Color.FromArgb(((Byte)(221)), ((Byte)(221)), ((Byte)(221)));
            this.myCommandButtonNET1.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(244)), ((Byte)(244)), ((Byte)(244)));
            this.myCommandButtonNET1.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.myCommandButtonNET1.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(221)), ((Byte)(221)), ((Byte)(221)));
            this.myCommandButtonNET1.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.myCommandButtonNET1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myCommandButtonNET1.BorderColor = System.Drawing.Color.FromArgb(((Byte)(112)), ((Byte)(112)), ((Byte)(112)));
            this.myCommandButtonNET1.Depth = ((Int16)(2));
            this.myCommandButtonNET1.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.myCommandButtonNET1.DropDownPicture = null;
            this.myCommandButtonNET1.DropDownWidth = ((Int16)(18));
            this.myCommandButtonNET1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.myCommandButtonNET1.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.myCommandButtonNET1.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.myCommandButtonNET1.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.myCommandButtonNET1.ForeColorOver = System.Drawing.SystemColors.HotTrack;
            this.myCommandButtonNET1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.myCommandButtonNET1.Image = null;
            this.myCommandButtonNET1.ImageDisabled = null;
            this.myCommandButtonNET1.ImageDown = null;
            this.myCommandButtonNET1.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.myCommandButtonNET1.ImageFocus = null;
            this.myCommandButtonNET1.ImageOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET1.ImageOver = null;
            this.myCommandButtonNET1.Location = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET1.Name = "myCommandButtonNET1";
            this.myCommandButtonNET1.Size = new System.Drawing.Size(115, 27);
            this.myCommandButtonNET1.TabIndex = 0;
            this.myCommandButtonNET1.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.myCommandButtonNET1.TextEffectSize = 1F;
            this.myCommandButtonNET1.TextFadeCycle = ((Int16)(-1));
            this.myCommandButtonNET1.TextFadeSpeed = ((Int16)(10));
            this.myCommandButtonNET1.TextOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET1.UseVisualStyleBackColor = false;
            // 
            // btnEditItemQty
            // 
            this.btnEditItemQty.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.btnEditItemQty.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnEditItemQty.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnEditItemQty.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnEditItemQty.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnEditItemQty.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnEditItemQty.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnEditItemQty.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnEditItemQty.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnEditItemQty.Depth = ((Int16)(2));
            this.btnEditItemQty.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnEditItemQty.DropDownPicture = null;
            this.btnEditItemQty.DropDownWidth = ((Int16)(18));
            this.btnEditItemQty.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnEditItemQty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEditItemQty.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnEditItemQty.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnEditItemQty.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnEditItemQty.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnEditItemQty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnEditItemQty.Image = null;
            this.btnEditItemQty.ImageDisabled = null;
            this.btnEditItemQty.ImageDown = null;
            this.btnEditItemQty.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnEditItemQty.ImageFocus = null;
            this.btnEditItemQty.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnEditItemQty.ImageOver = null;
            this.btnEditItemQty.Location = new System.Drawing.Point(247, 9);
            this.btnEditItemQty.Name = "btnEditItemQty";
            this.btnEditItemQty.ShowFocus = false;
            this.btnEditItemQty.Size = new System.Drawing.Size(70, 50);
            this.btnEditItemQty.TabIndex = 16;
            this.btnEditItemQty.Text = "Qty";
            this.btnEditItemQty.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnEditItemQty.TextEffectSize = 1F;
            this.btnEditItemQty.TextFadeCycle = ((Int16)(-1));
            this.btnEditItemQty.TextFadeSpeed = ((Int16)(10));
            this.btnEditItemQty.TextOffset = new System.Drawing.Point(0, 0);
            this.btnEditItemQty.UseVisualStyleBackColor = false;
            this.btnEditItemQty.Click += new System.EventHandler(this.btnEditItemQty_Click);
            // 
            // btnSendOrder
            // 
            this.btnSendOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.btnSendOrder.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnSendOrder.BackColor = System.Drawing.Color.YellowGreen;
            this.btnSendOrder.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(192)), ((Byte)(192)), ((Byte)(255)));
            this.btnSendOrder.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnSendOrder.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnSendOrder.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnSendOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSendOrder.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnSendOrder.Depth = ((Int16)(2));
            this.btnSendOrder.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnSendOrder.DropDownPicture = null;
            this.btnSendOrder.DropDownWidth = ((Int16)(18));
            this.btnSendOrder.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnSendOrder.ForeColor = System.Drawing.Color.Black;
            this.btnSendOrder.ForeColorDisabled = System.Drawing.Color.Silver;
            this.btnSendOrder.ForeColorDown = System.Drawing.Color.DimGray;
            this.btnSendOrder.ForeColorFocus = System.Drawing.Color.DimGray;
            this.btnSendOrder.ForeColorOver = System.Drawing.Color.LightGray;
            this.btnSendOrder.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnSendOrder.Image = null;
            this.btnSendOrder.ImageDisabled = null;
            this.btnSendOrder.ImageDown = null;
            this.btnSendOrder.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnSendOrder.ImageFocus = null;
            this.btnSendOrder.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnSendOrder.ImageOver = null;
            this.btnSendOrder.Location = new System.Drawing.Point(575, 8);
            this.btnSendOrder.Name = "btnSendOrder";
            this.btnSendOrder.ShowFocus = false;
            this.btnSendOrder.Size = new System.Drawing.Size(190, 49);
            this.btnSendOrder.TabIndex = 17;
            this.btnSendOrder.Text = "Send";
            this.btnSendOrder.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnSendOrder.TextEffectSize = 1F;
            this.btnSendOrder.TextFadeCycle = ((Int16)(-1));
            this.btnSendOrder.TextFadeSpeed = ((Int16)(10));
            this.btnSendOrder.TextOffset = new System.Drawing.Point(0, 0);
            this.btnSendOrder.UseVisualStyleBackColor = false;
            this.btnSendOrder.Click += new System.EventHandler(this.btnSendOrder_Click);
            // 
            // btnRecipes
            // 
            this.btnRecipes.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnRecipes.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnRecipes.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnRecipes.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnRecipes.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnRecipes.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnRecipes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnRecipes.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnRecipes.Depth = ((Int16)(2));
            this.btnRecipes.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnRecipes.DropDownPicture = null;
            this.btnRecipes.DropDownWidth = ((Int16)(18));
            this.btnRecipes.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnRecipes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRecipes.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnRecipes.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnRecipes.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnRecipes.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnRecipes.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnRecipes.Image = null;
            this.btnRecipes.ImageDisabled = null;
            this.btnRecipes.ImageDown = null;
            this.btnRecipes.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnRecipes.ImageFocus = null;
            this.btnRecipes.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnRecipes.ImageOver = null;
            this.btnRecipes.Location = new System.Drawing.Point(466, 251);
            this.btnRecipes.Name = "btnRecipes";
            this.btnRecipes.ShowFocus = false;
            this.btnRecipes.Size = new System.Drawing.Size(70, 49);
            this.btnRecipes.TabIndex = 18;
            this.btnRecipes.Text = "Recipes";
            this.btnRecipes.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnRecipes.TextEffectSize = 1F;
            this.btnRecipes.TextFadeCycle = ((Int16)(-1));
            this.btnRecipes.TextFadeSpeed = ((Int16)(10));
            this.btnRecipes.TextOffset = new System.Drawing.Point(0, 0);
            this.btnRecipes.UseVisualStyleBackColor = false;
            this.btnRecipes.Click += new System.EventHandler(this.btnToGo_Click);
            // 
            // btnDelOrder
            // 
            this.btnDelOrder.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnDelOrder.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnDelOrder.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnDelOrder.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnDelOrder.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnDelOrder.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnDelOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDelOrder.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnDelOrder.Depth = ((Int16)(2));
            this.btnDelOrder.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnDelOrder.DropDownPicture = null;
            this.btnDelOrder.DropDownWidth = ((Int16)(18));
            this.btnDelOrder.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnDelOrder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDelOrder.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnDelOrder.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnDelOrder.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnDelOrder.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnDelOrder.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnDelOrder.Image = null;
            this.btnDelOrder.ImageDisabled = null;
            this.btnDelOrder.ImageDown = null;
            this.btnDelOrder.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnDelOrder.ImageFocus = null;
            this.btnDelOrder.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnDelOrder.ImageOver = null;
            this.btnDelOrder.Location = new System.Drawing.Point(162, 252);
            this.btnDelOrder.Name = "btnDelOrder";
            this.btnDelOrder.ShowFocus = false;
            this.btnDelOrder.Size = new System.Drawing.Size(70, 50);
            this.btnDelOrder.TabIndex = 23;
            this.btnDelOrder.Text = "Delete Order";
            this.btnDelOrder.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnDelOrder.TextEffectSize = 1F;
            this.btnDelOrder.TextFadeCycle = ((Int16)(-1));
            this.btnDelOrder.TextFadeSpeed = ((Int16)(10));
            this.btnDelOrder.TextOffset = new System.Drawing.Point(0, 0);
            this.btnDelOrder.UseVisualStyleBackColor = false;
            this.btnDelOrder.Click += new System.EventHandler(this.btnDelOrder_Click);
            // 
            // btnHold
            // 
            this.btnHold.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnHold.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnHold.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnHold.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnHold.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnHold.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnHold.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnHold.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnHold.Depth = ((Int16)(2));
            this.btnHold.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnHold.DropDownPicture = null;
            this.btnHold.DropDownWidth = ((Int16)(18));
            this.btnHold.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnHold.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnHold.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnHold.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnHold.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnHold.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnHold.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnHold.Image = null;
            this.btnHold.ImageDisabled = null;
            this.btnHold.ImageDown = null;
            this.btnHold.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnHold.ImageFocus = null;
            this.btnHold.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnHold.ImageOver = null;
            this.btnHold.Location = new System.Drawing.Point(86, 180);
            this.btnHold.Name = "btnHold";
            this.btnHold.ShowFocus = false;
            this.btnHold.Size = new System.Drawing.Size(70, 60);
            this.btnHold.TabIndex = 25;
            this.btnHold.Text = "Hold Item";
            this.btnHold.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnHold.TextEffectSize = 1F;
            this.btnHold.TextFadeCycle = ((Int16)(-1));
            this.btnHold.TextFadeSpeed = ((Int16)(10));
            this.btnHold.TextOffset = new System.Drawing.Point(0, 0);
            this.btnHold.UseVisualStyleBackColor = false;
            this.btnHold.Click += new System.EventHandler(this.btnHold_Click);
            // 
            // btnDeleteItem
            // 
            this.btnDeleteItem.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.btnDeleteItem.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnDeleteItem.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnDeleteItem.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnDeleteItem.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnDeleteItem.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnDeleteItem.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnDeleteItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDeleteItem.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnDeleteItem.Depth = ((Int16)(2));
            this.btnDeleteItem.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnDeleteItem.DropDownPicture = null;
            this.btnDeleteItem.DropDownWidth = ((Int16)(18));
            this.btnDeleteItem.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnDeleteItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDeleteItem.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnDeleteItem.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnDeleteItem.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnDeleteItem.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnDeleteItem.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnDeleteItem.Image = null;
            this.btnDeleteItem.ImageDisabled = null;
            this.btnDeleteItem.ImageDown = null;
            this.btnDeleteItem.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnDeleteItem.ImageFocus = null;
            this.btnDeleteItem.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnDeleteItem.ImageOver = null;
            this.btnDeleteItem.Location = new System.Drawing.Point(167, 9);
            this.btnDeleteItem.Name = "btnDeleteItem";
            this.btnDeleteItem.ShowFocus = false;
            this.btnDeleteItem.Size = new System.Drawing.Size(70, 49);
            this.btnDeleteItem.TabIndex = 24;
            this.btnDeleteItem.Text = "Cancel Item";
            this.btnDeleteItem.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnDeleteItem.TextEffectSize = 1F;
            this.btnDeleteItem.TextFadeCycle = ((Int16)(-1));
            this.btnDeleteItem.TextFadeSpeed = ((Int16)(10));
            this.btnDeleteItem.TextOffset = new System.Drawing.Point(0, 0);
            this.btnDeleteItem.UseVisualStyleBackColor = false;
            this.btnDeleteItem.Click += new System.EventHandler(this.btnDeleteItem_Click);
            // 
            // btnModifier
            // 
            this.btnModifier.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnModifier.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnModifier.BackColorDisabled = System.Drawing.Color.PaleGoldenrod;
            this.btnModifier.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnModifier.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnModifier.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnModifier.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnModifier.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnModifier.Depth = ((Int16)(2));
            this.btnModifier.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnModifier.DropDownPicture = null;
            this.btnModifier.DropDownWidth = ((Int16)(18));
            this.btnModifier.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnModifier.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnModifier.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnModifier.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnModifier.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnModifier.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnModifier.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnModifier.Image = null;
            this.btnModifier.ImageDisabled = null;
            this.btnModifier.ImageDown = null;
            this.btnModifier.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnModifier.ImageFocus = null;
            this.btnModifier.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnModifier.ImageOver = null;
            this.btnModifier.Location = new System.Drawing.Point(10, 80);
            this.btnModifier.Name = "btnModifier";
            this.btnModifier.ShowFocus = false;
            this.btnModifier.Size = new System.Drawing.Size(70, 49);
            this.btnModifier.TabIndex = 27;
            this.btnModifier.Text = "Modifier";
            this.btnModifier.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnModifier.TextEffectSize = 1F;
            this.btnModifier.TextFadeCycle = ((Int16)(-1));
            this.btnModifier.TextFadeSpeed = ((Int16)(10));
            this.btnModifier.TextOffset = new System.Drawing.Point(0, 0);
            this.btnModifier.UseVisualStyleBackColor = false;
            this.btnModifier.Click += new System.EventHandler(this.btnMidifier_Click);
            // 
            // btnBarPrint
            // 
            this.btnBarPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBarPrint.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnBarPrint.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnBarPrint.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnBarPrint.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnBarPrint.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnBarPrint.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnBarPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBarPrint.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnBarPrint.Depth = ((Int16)(2));
            this.btnBarPrint.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnBarPrint.DropDownPicture = null;
            this.btnBarPrint.DropDownWidth = ((Int16)(18));
            this.btnBarPrint.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnBarPrint.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnBarPrint.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnBarPrint.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnBarPrint.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnBarPrint.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnBarPrint.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnBarPrint.Image = null;
            this.btnBarPrint.ImageDisabled = null;
            this.btnBarPrint.ImageDown = null;
            this.btnBarPrint.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnBarPrint.ImageFocus = null;
            this.btnBarPrint.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnBarPrint.ImageOver = null;
            this.btnBarPrint.Location = new System.Drawing.Point(0, 59);
            this.btnBarPrint.Name = "btnBarPrint";
            this.btnBarPrint.ShowFocus = false;
            this.btnBarPrint.Size = new System.Drawing.Size(187, 80);
            this.btnBarPrint.TabIndex = 26;
            this.btnBarPrint.Text = "打印";
            this.btnBarPrint.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnBarPrint.TextEffectSize = 1F;
            this.btnBarPrint.TextFadeCycle = ((Int16)(-1));
            this.btnBarPrint.TextFadeSpeed = ((Int16)(10));
            this.btnBarPrint.TextOffset = new System.Drawing.Point(0, 0);
            this.btnBarPrint.UseVisualStyleBackColor = false;
            this.btnBarPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnBarPay
            // 
            this.btnBarPay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBarPay.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnBarPay.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnBarPay.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnBarPay.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnBarPay.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnBarPay.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnBarPay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBarPay.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnBarPay.Depth = ((Int16)(2));
            this.btnBarPay.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnBarPay.DropDownPicture = null;
            this.btnBarPay.DropDownWidth = ((Int16)(18));
            this.btnBarPay.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnBarPay.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnBarPay.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnBarPay.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnBarPay.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnBarPay.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnBarPay.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnBarPay.Image = null;
            this.btnBarPay.ImageDisabled = null;
            this.btnBarPay.ImageDown = null;
            this.btnBarPay.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnBarPay.ImageFocus = null;
            this.btnBarPay.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnBarPay.ImageOver = null;
            this.btnBarPay.Location = new System.Drawing.Point(187, 59);
            this.btnBarPay.Name = "btnBarPay";
            this.btnBarPay.ShowFocus = false;
            this.btnBarPay.Size = new System.Drawing.Size(197, 80);
            this.btnBarPay.TabIndex = 29;
            this.btnBarPay.Text = "结账";
            this.btnBarPay.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnBarPay.TextEffectSize = 1F;
            this.btnBarPay.TextFadeCycle = ((Int16)(-1));
            this.btnBarPay.TextFadeSpeed = ((Int16)(10));
            this.btnBarPay.TextOffset = new System.Drawing.Point(0, 0);
            this.btnBarPay.UseVisualStyleBackColor = false;
            this.btnBarPay.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblTotal.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.lblTotal.Location = new System.Drawing.Point(246, 14);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(137, 35);
            this.lblTotal.TabIndex = 37;
            this.lblTotal.Text = "$999.00";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlTotal
            // 
            this.pnlTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTotal.BackColor = System.Drawing.Color.Firebrick;
            this.pnlTotal.Controls.Add(this.btnWx);
            this.pnlTotal.Controls.Add(this.lblGuest);
            this.pnlTotal.Controls.Add(this.lblPrint);
            this.pnlTotal.Controls.Add(this.LblCustomer);
            this.pnlTotal.Controls.Add(this.lblTotal);
            this.pnlTotal.Controls.Add(this.btnBarPrint);
            this.pnlTotal.Controls.Add(this.btnBarPay);
            this.pnlTotal.Location = new System.Drawing.Point(2, 512);
            this.pnlTotal.Name = "pnlTotal";
            this.pnlTotal.Size = new System.Drawing.Size(386, 140);
            this.pnlTotal.TabIndex = 41;
            // 
            // btnWx
            // 
            this.btnWx.BackColor = System.Drawing.Color.Transparent;
            this.btnWx.BackgroundImage = global::BELVANIA.Properties.Resources.U4511P115DT20121012162946;
            this.btnWx.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnWx.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWx.Location = new System.Drawing.Point(3, 14);
            this.btnWx.Name = "btnWx";
            this.btnWx.Size = new System.Drawing.Size(40, 35);
            this.btnWx.TabIndex = 44;
            this.btnWx.UseVisualStyleBackColor = false;
            this.btnWx.Visible = false;
            // 
            // lblGuest
            // 
            this.lblGuest.BackColor = System.Drawing.Color.Transparent;
            this.lblGuest.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.lblGuest.Location = new System.Drawing.Point(166, 14);
            this.lblGuest.Name = "lblGuest";
            this.lblGuest.Size = new System.Drawing.Size(73, 35);
            this.lblGuest.TabIndex = 43;
            this.lblGuest.Text = "(99)";
            this.lblGuest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblGuest.Click += new System.EventHandler(this.lblGuest_Click);
            // 
            // lblPrint
            // 
            this.lblPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPrint.BackColor = System.Drawing.Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(11)));
            this.lblPrint.Image = ((System.Drawing.Image)(resources.GetObject("lblPrint.Image")));
            this.lblPrint.Location = new System.Drawing.Point(144, 106);
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Size = new System.Drawing.Size(40, 30);
            this.lblPrint.TabIndex = 42;
            this.lblPrint.Click += new System.EventHandler(this.lblPrint_Click);
            // 
            // LblCustomer
            // 
            this.LblCustomer.BackColor = System.Drawing.Color.Transparent;
            this.LblCustomer.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.LblCustomer.Location = new System.Drawing.Point(28, 14);
            this.LblCustomer.Name = "LblCustomer";
            this.LblCustomer.Size = new System.Drawing.Size(130, 35);
            this.LblCustomer.TabIndex = 41;
            this.LblCustomer.Text = "VIP客人";
            this.LblCustomer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LblCustomer.Click += new System.EventHandler(this.LblCustomer_Click);
            // 
            // pnlOther
            // 
            this.pnlOther.Controls.Add(this.gbOrder);
            this.pnlOther.Controls.Add(this.gbItem);
            this.pnlOther.Location = new System.Drawing.Point(1001, 64);
            this.pnlOther.Name = "pnlOther";
            this.pnlOther.Size = new System.Drawing.Size(623, 655);
            this.pnlOther.TabIndex = 42;
            this.pnlOther.Visible = false;
            // 
            // gbOrder
            // 
            this.gbOrder.Controls.Add(this.btnOrderAddRound);
            this.gbOrder.Controls.Add(this.btnLanguage);
            this.gbOrder.Controls.Add(this.btnChangeServer);
            this.gbOrder.Controls.Add(this.btnDiscountOrder);
            this.gbOrder.Controls.Add(this.btnChangeSeat);
            this.gbOrder.Controls.Add(this.btnMergeTable);
            this.gbOrder.Controls.Add(this.btnMoveTable);
            this.gbOrder.Controls.Add(this.btnService);
            this.gbOrder.Controls.Add(this.btnRecipes);
            this.gbOrder.Controls.Add(this.btnOrderGuest);
            this.gbOrder.Controls.Add(this.btnOrderChangeServer);
            this.gbOrder.Controls.Add(this.btnOrderPriority);
            this.gbOrder.Controls.Add(this.btnDelOrder);
            this.gbOrder.Controls.Add(this.btnOrderAddNew);
            this.gbOrder.Controls.Add(this.btnHoldOrder);
            this.gbOrder.Controls.Add(this.BtnCustomers);
            this.gbOrder.Controls.Add(this.BtnOrderPrintList);
            this.gbOrder.Controls.Add(this.btnOrderTips);
            this.gbOrder.Controls.Add(this.btnOrderChangeUser);
            this.gbOrder.Controls.Add(this.btnOrderMarkSent);
            this.gbOrder.Controls.Add(this.btnOrderHoldTime);
            this.gbOrder.Controls.Add(this.btnOrderReprint);
            this.gbOrder.Controls.Add(this.btnOrderRepeat);
            this.gbOrder.Location = new System.Drawing.Point(12, 335);
            this.gbOrder.Name = "gbOrder";
            this.gbOrder.Size = new System.Drawing.Size(600, 310);
            this.gbOrder.TabIndex = 1;
            this.gbOrder.TabStop = false;
            this.gbOrder.Text = "Order Instruction";
            this.gbOrder.Enter += new System.EventHandler(this.gbOrder_Enter);
            // 
            // btnOrderAddRound
            // 
            this.btnOrderAddRound.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnOrderAddRound.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOrderAddRound.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnOrderAddRound.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnOrderAddRound.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderAddRound.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderAddRound.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOrderAddRound.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnOrderAddRound.Depth = ((Int16)(2));
            this.btnOrderAddRound.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnOrderAddRound.DropDownPicture = null;
            this.btnOrderAddRound.DropDownWidth = ((Int16)(18));
            this.btnOrderAddRound.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnOrderAddRound.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderAddRound.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOrderAddRound.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOrderAddRound.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOrderAddRound.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnOrderAddRound.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOrderAddRound.Image = null;
            this.btnOrderAddRound.ImageDisabled = null;
            this.btnOrderAddRound.ImageDown = null;
            this.btnOrderAddRound.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnOrderAddRound.ImageFocus = null;
            this.btnOrderAddRound.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOrderAddRound.ImageOver = null;
            this.btnOrderAddRound.Location = new System.Drawing.Point(162, 23);
            this.btnOrderAddRound.Name = "btnOrderAddRound";
            this.btnOrderAddRound.ShowFocus = false;
            this.btnOrderAddRound.Size = new System.Drawing.Size(70, 50);
            this.btnOrderAddRound.TabIndex = 53;
            this.btnOrderAddRound.Text = "Add Round";
            this.btnOrderAddRound.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnOrderAddRound.TextEffectSize = 1F;
            this.btnOrderAddRound.TextFadeCycle = ((Int16)(-1));
            this.btnOrderAddRound.TextFadeSpeed = ((Int16)(10));
            this.btnOrderAddRound.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOrderAddRound.UseVisualStyleBackColor = false;
            this.btnOrderAddRound.Click += new System.EventHandler(this.btnOrderAddRound_Click);
            // 
            // btnLanguage
            // 
            this.btnLanguage.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnLanguage.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnLanguage.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnLanguage.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnLanguage.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnLanguage.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnLanguage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnLanguage.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnLanguage.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Chrome;
            this.btnLanguage.Depth = ((Int16)(2));
            this.btnLanguage.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnLanguage.DropDownPicture = null;
            this.btnLanguage.DropDownWidth = ((Int16)(18));
            this.btnLanguage.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnLanguage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnLanguage.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnLanguage.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnLanguage.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnLanguage.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnLanguage.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnLanguage.Image = null;
            this.btnLanguage.ImageDisabled = null;
            this.btnLanguage.ImageDown = null;
            this.btnLanguage.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnLanguage.ImageFocus = null;
            this.btnLanguage.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnLanguage.ImageOver = null;
            this.btnLanguage.Location = new System.Drawing.Point(390, 253);
            this.btnLanguage.Name = "btnLanguage";
            this.btnLanguage.ShowFocus = false;
            this.btnLanguage.Size = new System.Drawing.Size(70, 47);
            this.btnLanguage.TabIndex = 43;
            this.btnLanguage.Text = "Language";
            this.btnLanguage.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnLanguage.TextEffectSize = 1F;
            this.btnLanguage.TextFadeCycle = ((Int16)(-1));
            this.btnLanguage.TextFadeSpeed = ((Int16)(10));
            this.btnLanguage.TextOffset = new System.Drawing.Point(0, 0);
            this.btnLanguage.UseVisualStyleBackColor = false;
            this.btnLanguage.Click += new System.EventHandler(this.btnLanguage_Click);
            // 
            // btnChangeServer
            // 
            this.btnChangeServer.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnChangeServer.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnChangeServer.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnChangeServer.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnChangeServer.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnChangeServer.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnChangeServer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnChangeServer.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnChangeServer.Depth = ((Int16)(2));
            this.btnChangeServer.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnChangeServer.DropDownPicture = null;
            this.btnChangeServer.DropDownWidth = ((Int16)(18));
            this.btnChangeServer.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnChangeServer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnChangeServer.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnChangeServer.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnChangeServer.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnChangeServer.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnChangeServer.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnChangeServer.Image = null;
            this.btnChangeServer.ImageDisabled = null;
            this.btnChangeServer.ImageDown = null;
            this.btnChangeServer.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnChangeServer.ImageFocus = null;
            this.btnChangeServer.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnChangeServer.ImageOver = null;
            this.btnChangeServer.Location = new System.Drawing.Point(314, 143);
            this.btnChangeServer.Name = "btnChangeServer";
            this.btnChangeServer.ShowFocus = false;
            this.btnChangeServer.Size = new System.Drawing.Size(70, 50);
            this.btnChangeServer.TabIndex = 52;
            this.btnChangeServer.Text = "Change Server";
            this.btnChangeServer.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnChangeServer.TextEffectSize = 1F;
            this.btnChangeServer.TextFadeCycle = ((Int16)(-1));
            this.btnChangeServer.TextFadeSpeed = ((Int16)(10));
            this.btnChangeServer.TextOffset = new System.Drawing.Point(0, 0);
            this.btnChangeServer.UseVisualStyleBackColor = false;
            this.btnChangeServer.Visible = false;
            this.btnChangeServer.Click += new System.EventHandler(this.btnChangeServer_Click);
            // 
            // btnDiscountOrder
            // 
            this.btnDiscountOrder.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnDiscountOrder.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnDiscountOrder.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnDiscountOrder.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnDiscountOrder.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnDiscountOrder.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnDiscountOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDiscountOrder.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnDiscountOrder.Depth = ((Int16)(2));
            this.btnDiscountOrder.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnDiscountOrder.DropDownPicture = null;
            this.btnDiscountOrder.DropDownWidth = ((Int16)(18));
            this.btnDiscountOrder.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnDiscountOrder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDiscountOrder.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnDiscountOrder.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnDiscountOrder.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnDiscountOrder.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnDiscountOrder.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnDiscountOrder.Image = null;
            this.btnDiscountOrder.ImageDisabled = null;
            this.btnDiscountOrder.ImageDown = null;
            this.btnDiscountOrder.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnDiscountOrder.ImageFocus = null;
            this.btnDiscountOrder.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnDiscountOrder.ImageOver = null;
            this.btnDiscountOrder.Location = new System.Drawing.Point(10, 253);
            this.btnDiscountOrder.Name = "btnDiscountOrder";
            this.btnDiscountOrder.ShowFocus = false;
            this.btnDiscountOrder.Size = new System.Drawing.Size(70, 50);
            this.btnDiscountOrder.TabIndex = 50;
            this.btnDiscountOrder.Text = "Discount Order";
            this.btnDiscountOrder.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnDiscountOrder.TextEffectSize = 1F;
            this.btnDiscountOrder.TextFadeCycle = ((Int16)(-1));
            this.btnDiscountOrder.TextFadeSpeed = ((Int16)(10));
            this.btnDiscountOrder.TextOffset = new System.Drawing.Point(0, 0);
            this.btnDiscountOrder.UseVisualStyleBackColor = false;
            this.btnDiscountOrder.Click += new System.EventHandler(this.btnDiscountOrder_Click);
            // 
            // btnChangeSeat
            // 
            this.btnChangeSeat.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnChangeSeat.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnChangeSeat.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnChangeSeat.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnChangeSeat.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnChangeSeat.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnChangeSeat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnChangeSeat.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnChangeSeat.Depth = ((Int16)(2));
            this.btnChangeSeat.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnChangeSeat.DropDownPicture = null;
            this.btnChangeSeat.DropDownWidth = ((Int16)(18));
            this.btnChangeSeat.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnChangeSeat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnChangeSeat.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnChangeSeat.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnChangeSeat.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnChangeSeat.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnChangeSeat.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnChangeSeat.Image = null;
            this.btnChangeSeat.ImageDisabled = null;
            this.btnChangeSeat.ImageDown = null;
            this.btnChangeSeat.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnChangeSeat.ImageFocus = null;
            this.btnChangeSeat.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnChangeSeat.ImageOver = null;
            this.btnChangeSeat.Location = new System.Drawing.Point(162, 81);
            this.btnChangeSeat.Name = "btnChangeSeat";
            this.btnChangeSeat.ShowFocus = false;
            this.btnChangeSeat.Size = new System.Drawing.Size(70, 50);
            this.btnChangeSeat.TabIndex = 49;
            this.btnChangeSeat.Text = "Change Seat";
            this.btnChangeSeat.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnChangeSeat.TextEffectSize = 1F;
            this.btnChangeSeat.TextFadeCycle = ((Int16)(-1));
            this.btnChangeSeat.TextFadeSpeed = ((Int16)(10));
            this.btnChangeSeat.TextOffset = new System.Drawing.Point(0, 0);
            this.btnChangeSeat.UseVisualStyleBackColor = false;
            this.btnChangeSeat.Click += new System.EventHandler(this.btnChangeSeat_Click);
            // 
            // btnMergeTable
            // 
            this.btnMergeTable.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnMergeTable.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnMergeTable.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnMergeTable.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnMergeTable.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnMergeTable.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnMergeTable.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnMergeTable.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnMergeTable.Depth = ((Int16)(2));
            this.btnMergeTable.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnMergeTable.DropDownPicture = null;
            this.btnMergeTable.DropDownWidth = ((Int16)(18));
            this.btnMergeTable.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnMergeTable.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMergeTable.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnMergeTable.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnMergeTable.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnMergeTable.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnMergeTable.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnMergeTable.Image = null;
            this.btnMergeTable.ImageDisabled = null;
            this.btnMergeTable.ImageDown = null;
            this.btnMergeTable.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnMergeTable.ImageFocus = null;
            this.btnMergeTable.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnMergeTable.ImageOver = null;
            this.btnMergeTable.Location = new System.Drawing.Point(238, 142);
            this.btnMergeTable.Name = "btnMergeTable";
            this.btnMergeTable.ShowFocus = false;
            this.btnMergeTable.Size = new System.Drawing.Size(70, 50);
            this.btnMergeTable.TabIndex = 48;
            this.btnMergeTable.Text = "Merge Table";
            this.btnMergeTable.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnMergeTable.TextEffectSize = 1F;
            this.btnMergeTable.TextFadeCycle = ((Int16)(-1));
            this.btnMergeTable.TextFadeSpeed = ((Int16)(10));
            this.btnMergeTable.TextOffset = new System.Drawing.Point(0, 0);
            this.btnMergeTable.UseVisualStyleBackColor = false;
            this.btnMergeTable.Visible = false;
            this.btnMergeTable.Click += new System.EventHandler(this.btnMergeTable_Click);
            // 
            // btnMoveTable
            // 
            this.btnMoveTable.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnMoveTable.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnMoveTable.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnMoveTable.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnMoveTable.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnMoveTable.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnMoveTable.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnMoveTable.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnMoveTable.Depth = ((Int16)(2));
            this.btnMoveTable.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnMoveTable.DropDownPicture = null;
            this.btnMoveTable.DropDownWidth = ((Int16)(18));
            this.btnMoveTable.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnMoveTable.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMoveTable.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnMoveTable.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnMoveTable.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnMoveTable.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnMoveTable.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnMoveTable.Image = null;
            this.btnMoveTable.ImageDisabled = null;
            this.btnMoveTable.ImageDown = null;
            this.btnMoveTable.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnMoveTable.ImageFocus = null;
            this.btnMoveTable.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnMoveTable.ImageOver = null;
            this.btnMoveTable.Location = new System.Drawing.Point(162, 143);
            this.btnMoveTable.Name = "btnMoveTable";
            this.btnMoveTable.ShowFocus = false;
            this.btnMoveTable.Size = new System.Drawing.Size(70, 50);
            this.btnMoveTable.TabIndex = 47;
            this.btnMoveTable.Text = "Move Table";
            this.btnMoveTable.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnMoveTable.TextEffectSize = 1F;
            this.btnMoveTable.TextFadeCycle = ((Int16)(-1));
            this.btnMoveTable.TextFadeSpeed = ((Int16)(10));
            this.btnMoveTable.TextOffset = new System.Drawing.Point(0, 0);
            this.btnMoveTable.UseVisualStyleBackColor = false;
            this.btnMoveTable.Visible = false;
            this.btnMoveTable.Click += new System.EventHandler(this.btnMoveTable_Click);
            // 
            // btnService
            // 
            this.btnService.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnService.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnService.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnService.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnService.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnService.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnService.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnService.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnService.Depth = ((Int16)(2));
            this.btnService.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnService.DropDownPicture = null;
            this.btnService.DropDownWidth = ((Int16)(18));
            this.btnService.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnService.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnService.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnService.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnService.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnService.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnService.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnService.Image = null;
            this.btnService.ImageDisabled = null;
            this.btnService.ImageDown = null;
            this.btnService.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnService.ImageFocus = null;
            this.btnService.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnService.ImageOver = null;
            this.btnService.Location = new System.Drawing.Point(10, 142);
            this.btnService.Name = "btnService";
            this.btnService.ShowFocus = false;
            this.btnService.Size = new System.Drawing.Size(70, 50);
            this.btnService.TabIndex = 46;
            this.btnService.Text = "Service";
            this.btnService.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnService.TextEffectSize = 1F;
            this.btnService.TextFadeCycle = ((Int16)(-1));
            this.btnService.TextFadeSpeed = ((Int16)(10));
            this.btnService.TextOffset = new System.Drawing.Point(0, 0);
            this.btnService.UseVisualStyleBackColor = false;
            this.btnService.Click += new System.EventHandler(this.btnService_Click);
            // 
            // btnOrderGuest
            // 
            this.btnOrderGuest.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnOrderGuest.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOrderGuest.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnOrderGuest.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnOrderGuest.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderGuest.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderGuest.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOrderGuest.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnOrderGuest.Depth = ((Int16)(2));
            this.btnOrderGuest.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnOrderGuest.DropDownPicture = null;
            this.btnOrderGuest.DropDownWidth = ((Int16)(18));
            this.btnOrderGuest.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnOrderGuest.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderGuest.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOrderGuest.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOrderGuest.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOrderGuest.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnOrderGuest.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOrderGuest.Image = null;
            this.btnOrderGuest.ImageDisabled = null;
            this.btnOrderGuest.ImageDown = null;
            this.btnOrderGuest.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnOrderGuest.ImageFocus = null;
            this.btnOrderGuest.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOrderGuest.ImageOver = null;
            this.btnOrderGuest.Location = new System.Drawing.Point(466, 81);
            this.btnOrderGuest.Name = "btnOrderGuest";
            this.btnOrderGuest.ShowFocus = false;
            this.btnOrderGuest.Size = new System.Drawing.Size(70, 50);
            this.btnOrderGuest.TabIndex = 45;
            this.btnOrderGuest.Text = "Guest";
            this.btnOrderGuest.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnOrderGuest.TextEffectSize = 1F;
            this.btnOrderGuest.TextFadeCycle = ((Int16)(-1));
            this.btnOrderGuest.TextFadeSpeed = ((Int16)(10));
            this.btnOrderGuest.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOrderGuest.UseVisualStyleBackColor = false;
            this.btnOrderGuest.Click += new System.EventHandler(this.btnOrderGuest_Click);
            // 
            // btnOrderChangeServer
            // 
            this.btnOrderChangeServer.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnOrderChangeServer.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOrderChangeServer.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnOrderChangeServer.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnOrderChangeServer.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderChangeServer.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderChangeServer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOrderChangeServer.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnOrderChangeServer.Depth = ((Int16)(2));
            this.btnOrderChangeServer.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnOrderChangeServer.DropDownPicture = null;
            this.btnOrderChangeServer.DropDownWidth = ((Int16)(18));
            this.btnOrderChangeServer.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnOrderChangeServer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderChangeServer.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOrderChangeServer.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOrderChangeServer.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOrderChangeServer.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnOrderChangeServer.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOrderChangeServer.Image = null;
            this.btnOrderChangeServer.ImageDisabled = null;
            this.btnOrderChangeServer.ImageDown = null;
            this.btnOrderChangeServer.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnOrderChangeServer.ImageFocus = null;
            this.btnOrderChangeServer.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOrderChangeServer.ImageOver = null;
            this.btnOrderChangeServer.Location = new System.Drawing.Point(314, 81);
            this.btnOrderChangeServer.Name = "btnOrderChangeServer";
            this.btnOrderChangeServer.ShowFocus = false;
            this.btnOrderChangeServer.Size = new System.Drawing.Size(70, 50);
            this.btnOrderChangeServer.TabIndex = 44;
            this.btnOrderChangeServer.Text = "Change Server";
            this.btnOrderChangeServer.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnOrderChangeServer.TextEffectSize = 1F;
            this.btnOrderChangeServer.TextFadeCycle = ((Int16)(-1));
            this.btnOrderChangeServer.TextFadeSpeed = ((Int16)(10));
            this.btnOrderChangeServer.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOrderChangeServer.UseVisualStyleBackColor = false;
            this.btnOrderChangeServer.Click += new System.EventHandler(this.btnOrderChangeServer_Click);
            // 
            // btnOrderPriority
            // 
            this.btnOrderPriority.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnOrderPriority.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOrderPriority.BackColorDisabled = System.Drawing.Color.PaleGoldenrod;
            this.btnOrderPriority.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnOrderPriority.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderPriority.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderPriority.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOrderPriority.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnOrderPriority.Depth = ((Int16)(2));
            this.btnOrderPriority.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnOrderPriority.DropDownPicture = null;
            this.btnOrderPriority.DropDownWidth = ((Int16)(18));
            this.btnOrderPriority.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnOrderPriority.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderPriority.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOrderPriority.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOrderPriority.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOrderPriority.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnOrderPriority.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOrderPriority.Image = null;
            this.btnOrderPriority.ImageDisabled = null;
            this.btnOrderPriority.ImageDown = null;
            this.btnOrderPriority.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnOrderPriority.ImageFocus = null;
            this.btnOrderPriority.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOrderPriority.ImageOver = null;
            this.btnOrderPriority.Location = new System.Drawing.Point(86, 81);
            this.btnOrderPriority.Name = "btnOrderPriority";
            this.btnOrderPriority.ShowFocus = false;
            this.btnOrderPriority.Size = new System.Drawing.Size(70, 50);
            this.btnOrderPriority.TabIndex = 43;
            this.btnOrderPriority.Text = "Priority";
            this.btnOrderPriority.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnOrderPriority.TextEffectSize = 1F;
            this.btnOrderPriority.TextFadeCycle = ((Int16)(-1));
            this.btnOrderPriority.TextFadeSpeed = ((Int16)(10));
            this.btnOrderPriority.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOrderPriority.UseVisualStyleBackColor = false;
            this.btnOrderPriority.Click += new System.EventHandler(this.btnOrderPriority_Click);
            // 
            // btnOrderAddNew
            // 
            this.btnOrderAddNew.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnOrderAddNew.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOrderAddNew.BackColorDisabled = System.Drawing.Color.PaleGoldenrod;
            this.btnOrderAddNew.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnOrderAddNew.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderAddNew.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderAddNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOrderAddNew.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnOrderAddNew.Depth = ((Int16)(2));
            this.btnOrderAddNew.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnOrderAddNew.DropDownPicture = null;
            this.btnOrderAddNew.DropDownWidth = ((Int16)(18));
            this.btnOrderAddNew.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnOrderAddNew.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderAddNew.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOrderAddNew.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOrderAddNew.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOrderAddNew.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnOrderAddNew.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOrderAddNew.Image = null;
            this.btnOrderAddNew.ImageDisabled = null;
            this.btnOrderAddNew.ImageDown = null;
            this.btnOrderAddNew.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnOrderAddNew.ImageFocus = null;
            this.btnOrderAddNew.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOrderAddNew.ImageOver = null;
            this.btnOrderAddNew.Location = new System.Drawing.Point(466, 23);
            this.btnOrderAddNew.Name = "btnOrderAddNew";
            this.btnOrderAddNew.ShowFocus = false;
            this.btnOrderAddNew.Size = new System.Drawing.Size(70, 50);
            this.btnOrderAddNew.TabIndex = 41;
            this.btnOrderAddNew.Text = "Add New";
            this.btnOrderAddNew.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnOrderAddNew.TextEffectSize = 1F;
            this.btnOrderAddNew.TextFadeCycle = ((Int16)(-1));
            this.btnOrderAddNew.TextFadeSpeed = ((Int16)(10));
            this.btnOrderAddNew.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOrderAddNew.UseVisualStyleBackColor = false;
            this.btnOrderAddNew.Click += new System.EventHandler(this.btnOrderAdd_Click);
            // 
            // btnHoldOrder
            // 
            this.btnHoldOrder.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnHoldOrder.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnHoldOrder.BackColorDisabled = System.Drawing.Color.PaleGoldenrod;
            this.btnHoldOrder.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnHoldOrder.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnHoldOrder.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnHoldOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnHoldOrder.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnHoldOrder.Depth = ((Int16)(2));
            this.btnHoldOrder.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnHoldOrder.DropDownPicture = null;
            this.btnHoldOrder.DropDownWidth = ((Int16)(18));
            this.btnHoldOrder.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnHoldOrder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnHoldOrder.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnHoldOrder.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnHoldOrder.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnHoldOrder.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnHoldOrder.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnHoldOrder.Image = null;
            this.btnHoldOrder.ImageDisabled = null;
            this.btnHoldOrder.ImageDown = null;
            this.btnHoldOrder.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnHoldOrder.ImageFocus = null;
            this.btnHoldOrder.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnHoldOrder.ImageOver = null;
            this.btnHoldOrder.Location = new System.Drawing.Point(390, 23);
            this.btnHoldOrder.Name = "btnHoldOrder";
            this.btnHoldOrder.ShowFocus = false;
            this.btnHoldOrder.Size = new System.Drawing.Size(70, 50);
            this.btnHoldOrder.TabIndex = 40;
            this.btnHoldOrder.Text = "Hold Order";
            this.btnHoldOrder.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnHoldOrder.TextEffectSize = 1F;
            this.btnHoldOrder.TextFadeCycle = ((Int16)(-1));
            this.btnHoldOrder.TextFadeSpeed = ((Int16)(10));
            this.btnHoldOrder.TextOffset = new System.Drawing.Point(0, 0);
            this.btnHoldOrder.UseVisualStyleBackColor = false;
            this.btnHoldOrder.Click += new System.EventHandler(this.btnHoldOrder_Click);
            // 
            // BtnCustomers
            // 
            this.BtnCustomers.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.BtnCustomers.BackColor = System.Drawing.Color.DarkKhaki;
            this.BtnCustomers.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.BtnCustomers.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.BtnCustomers.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.BtnCustomers.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.BtnCustomers.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BtnCustomers.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.BtnCustomers.Depth = ((Int16)(2));
            this.BtnCustomers.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.BtnCustomers.DropDownPicture = null;
            this.BtnCustomers.DropDownWidth = ((Int16)(18));
            this.BtnCustomers.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.BtnCustomers.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BtnCustomers.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.BtnCustomers.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.BtnCustomers.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.BtnCustomers.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.BtnCustomers.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.BtnCustomers.Image = null;
            this.BtnCustomers.ImageDisabled = null;
            this.BtnCustomers.ImageDown = null;
            this.BtnCustomers.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.BtnCustomers.ImageFocus = null;
            this.BtnCustomers.ImageOffset = new System.Drawing.Point(0, 0);
            this.BtnCustomers.ImageOver = null;
            this.BtnCustomers.Location = new System.Drawing.Point(390, 81);
            this.BtnCustomers.Name = "BtnCustomers";
            this.BtnCustomers.ShowFocus = false;
            this.BtnCustomers.Size = new System.Drawing.Size(70, 50);
            this.BtnCustomers.TabIndex = 39;
            this.BtnCustomers.Text = "Customer";
            this.BtnCustomers.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.BtnCustomers.TextEffectSize = 1F;
            this.BtnCustomers.TextFadeCycle = ((Int16)(-1));
            this.BtnCustomers.TextFadeSpeed = ((Int16)(10));
            this.BtnCustomers.TextOffset = new System.Drawing.Point(0, 0);
            this.BtnCustomers.UseVisualStyleBackColor = false;
            this.BtnCustomers.Click += new System.EventHandler(this.BtnCustomers_Click);
            // 
            // BtnOrderPrintList
            // 
            this.BtnOrderPrintList.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.BtnOrderPrintList.BackColor = System.Drawing.Color.DarkKhaki;
            this.BtnOrderPrintList.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.BtnOrderPrintList.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.BtnOrderPrintList.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.BtnOrderPrintList.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.BtnOrderPrintList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BtnOrderPrintList.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.BtnOrderPrintList.Depth = ((Int16)(2));
            this.BtnOrderPrintList.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.BtnOrderPrintList.DropDownPicture = null;
            this.BtnOrderPrintList.DropDownWidth = ((Int16)(18));
            this.BtnOrderPrintList.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.BtnOrderPrintList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BtnOrderPrintList.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.BtnOrderPrintList.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.BtnOrderPrintList.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.BtnOrderPrintList.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.BtnOrderPrintList.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.BtnOrderPrintList.Image = null;
            this.BtnOrderPrintList.ImageDisabled = null;
            this.BtnOrderPrintList.ImageDown = null;
            this.BtnOrderPrintList.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.BtnOrderPrintList.ImageFocus = null;
            this.BtnOrderPrintList.ImageOffset = new System.Drawing.Point(0, 0);
            this.BtnOrderPrintList.ImageOver = null;
            this.BtnOrderPrintList.Location = new System.Drawing.Point(10, 81);
            this.BtnOrderPrintList.Name = "BtnOrderPrintList";
            this.BtnOrderPrintList.ShowFocus = false;
            this.BtnOrderPrintList.Size = new System.Drawing.Size(70, 50);
            this.BtnOrderPrintList.TabIndex = 38;
            this.BtnOrderPrintList.Text = "Print List";
            this.BtnOrderPrintList.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.BtnOrderPrintList.TextEffectSize = 1F;
            this.BtnOrderPrintList.TextFadeCycle = ((Int16)(-1));
            this.BtnOrderPrintList.TextFadeSpeed = ((Int16)(10));
            this.BtnOrderPrintList.TextOffset = new System.Drawing.Point(0, 0);
            this.BtnOrderPrintList.UseVisualStyleBackColor = false;
            this.BtnOrderPrintList.Click += new System.EventHandler(this.BtnOrderPrintList_Click);
            // 
            // btnOrderTips
            // 
            this.btnOrderTips.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnOrderTips.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOrderTips.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnOrderTips.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnOrderTips.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderTips.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderTips.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOrderTips.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnOrderTips.Depth = ((Int16)(2));
            this.btnOrderTips.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnOrderTips.DropDownPicture = null;
            this.btnOrderTips.DropDownWidth = ((Int16)(18));
            this.btnOrderTips.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnOrderTips.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderTips.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOrderTips.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOrderTips.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOrderTips.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnOrderTips.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOrderTips.Image = null;
            this.btnOrderTips.ImageDisabled = null;
            this.btnOrderTips.ImageDown = null;
            this.btnOrderTips.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnOrderTips.ImageFocus = null;
            this.btnOrderTips.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOrderTips.ImageOver = null;
            this.btnOrderTips.Location = new System.Drawing.Point(86, 142);
            this.btnOrderTips.Name = "btnOrderTips";
            this.btnOrderTips.ShowFocus = false;
            this.btnOrderTips.Size = new System.Drawing.Size(70, 50);
            this.btnOrderTips.TabIndex = 37;
            this.btnOrderTips.Text = "Tips";
            this.btnOrderTips.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnOrderTips.TextEffectSize = 1F;
            this.btnOrderTips.TextFadeCycle = ((Int16)(-1));
            this.btnOrderTips.TextFadeSpeed = ((Int16)(10));
            this.btnOrderTips.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOrderTips.UseVisualStyleBackColor = false;
            this.btnOrderTips.Click += new System.EventHandler(this.btnOrderTips_Click);
            // 
            // btnOrderChangeUser
            // 
            this.btnOrderChangeUser.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnOrderChangeUser.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOrderChangeUser.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnOrderChangeUser.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnOrderChangeUser.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderChangeUser.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderChangeUser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOrderChangeUser.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnOrderChangeUser.Depth = ((Int16)(2));
            this.btnOrderChangeUser.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnOrderChangeUser.DropDownPicture = null;
            this.btnOrderChangeUser.DropDownWidth = ((Int16)(18));
            this.btnOrderChangeUser.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnOrderChangeUser.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderChangeUser.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOrderChangeUser.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOrderChangeUser.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOrderChangeUser.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnOrderChangeUser.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOrderChangeUser.Image = null;
            this.btnOrderChangeUser.ImageDisabled = null;
            this.btnOrderChangeUser.ImageDown = null;
            this.btnOrderChangeUser.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnOrderChangeUser.ImageFocus = null;
            this.btnOrderChangeUser.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOrderChangeUser.ImageOver = null;
            this.btnOrderChangeUser.Location = new System.Drawing.Point(238, 81);
            this.btnOrderChangeUser.Name = "btnOrderChangeUser";
            this.btnOrderChangeUser.ShowFocus = false;
            this.btnOrderChangeUser.Size = new System.Drawing.Size(70, 50);
            this.btnOrderChangeUser.TabIndex = 36;
            this.btnOrderChangeUser.Text = "Change User";
            this.btnOrderChangeUser.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnOrderChangeUser.TextEffectSize = 1F;
            this.btnOrderChangeUser.TextFadeCycle = ((Int16)(-1));
            this.btnOrderChangeUser.TextFadeSpeed = ((Int16)(10));
            this.btnOrderChangeUser.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOrderChangeUser.UseVisualStyleBackColor = false;
            this.btnOrderChangeUser.Click += new System.EventHandler(this.btnOrderChangeUser_Click);
            // 
            // btnOrderMarkSent
            // 
            this.btnOrderMarkSent.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnOrderMarkSent.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOrderMarkSent.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnOrderMarkSent.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnOrderMarkSent.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderMarkSent.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderMarkSent.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOrderMarkSent.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnOrderMarkSent.Depth = ((Int16)(2));
            this.btnOrderMarkSent.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnOrderMarkSent.DropDownPicture = null;
            this.btnOrderMarkSent.DropDownWidth = ((Int16)(18));
            this.btnOrderMarkSent.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnOrderMarkSent.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderMarkSent.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOrderMarkSent.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOrderMarkSent.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOrderMarkSent.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnOrderMarkSent.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOrderMarkSent.Image = null;
            this.btnOrderMarkSent.ImageDisabled = null;
            this.btnOrderMarkSent.ImageDown = null;
            this.btnOrderMarkSent.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnOrderMarkSent.ImageFocus = null;
            this.btnOrderMarkSent.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOrderMarkSent.ImageOver = null;
            this.btnOrderMarkSent.Location = new System.Drawing.Point(86, 23);
            this.btnOrderMarkSent.Name = "btnOrderMarkSent";
            this.btnOrderMarkSent.ShowFocus = false;
            this.btnOrderMarkSent.Size = new System.Drawing.Size(70, 50);
            this.btnOrderMarkSent.TabIndex = 32;
            this.btnOrderMarkSent.Text = "Mark Sent";
            this.btnOrderMarkSent.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnOrderMarkSent.TextEffectSize = 1F;
            this.btnOrderMarkSent.TextFadeCycle = ((Int16)(-1));
            this.btnOrderMarkSent.TextFadeSpeed = ((Int16)(10));
            this.btnOrderMarkSent.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOrderMarkSent.UseVisualStyleBackColor = false;
            this.btnOrderMarkSent.Click += new System.EventHandler(this.btnOrderMarkSent_Click);
            // 
            // btnOrderHoldTime
            // 
            this.btnOrderHoldTime.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnOrderHoldTime.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOrderHoldTime.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnOrderHoldTime.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnOrderHoldTime.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderHoldTime.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderHoldTime.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOrderHoldTime.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnOrderHoldTime.Depth = ((Int16)(2));
            this.btnOrderHoldTime.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnOrderHoldTime.DropDownPicture = null;
            this.btnOrderHoldTime.DropDownWidth = ((Int16)(18));
            this.btnOrderHoldTime.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnOrderHoldTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderHoldTime.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOrderHoldTime.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOrderHoldTime.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOrderHoldTime.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnOrderHoldTime.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOrderHoldTime.Image = null;
            this.btnOrderHoldTime.ImageDisabled = null;
            this.btnOrderHoldTime.ImageDown = null;
            this.btnOrderHoldTime.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnOrderHoldTime.ImageFocus = null;
            this.btnOrderHoldTime.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOrderHoldTime.ImageOver = null;
            this.btnOrderHoldTime.Location = new System.Drawing.Point(314, 23);
            this.btnOrderHoldTime.Name = "btnOrderHoldTime";
            this.btnOrderHoldTime.ShowFocus = false;
            this.btnOrderHoldTime.Size = new System.Drawing.Size(70, 50);
            this.btnOrderHoldTime.TabIndex = 33;
            this.btnOrderHoldTime.Text = "Hold Time";
            this.btnOrderHoldTime.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnOrderHoldTime.TextEffectSize = 1F;
            this.btnOrderHoldTime.TextFadeCycle = ((Int16)(-1));
            this.btnOrderHoldTime.TextFadeSpeed = ((Int16)(10));
            this.btnOrderHoldTime.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOrderHoldTime.UseVisualStyleBackColor = false;
            this.btnOrderHoldTime.Click += new System.EventHandler(this.btnOrderHoldTime_Click);
            // 
            // btnOrderReprint
            // 
            this.btnOrderReprint.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnOrderReprint.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOrderReprint.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnOrderReprint.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnOrderReprint.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderReprint.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderReprint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOrderReprint.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnOrderReprint.Depth = ((Int16)(2));
            this.btnOrderReprint.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnOrderReprint.DropDownPicture = null;
            this.btnOrderReprint.DropDownWidth = ((Int16)(18));
            this.btnOrderReprint.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnOrderReprint.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderReprint.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOrderReprint.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOrderReprint.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOrderReprint.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnOrderReprint.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOrderReprint.Image = null;
            this.btnOrderReprint.ImageDisabled = null;
            this.btnOrderReprint.ImageDown = null;
            this.btnOrderReprint.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnOrderReprint.ImageFocus = null;
            this.btnOrderReprint.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOrderReprint.ImageOver = null;
            this.btnOrderReprint.Location = new System.Drawing.Point(10, 23);
            this.btnOrderReprint.Name = "btnOrderReprint";
            this.btnOrderReprint.ShowFocus = false;
            this.btnOrderReprint.Size = new System.Drawing.Size(70, 50);
            this.btnOrderReprint.TabIndex = 34;
            this.btnOrderReprint.Text = "Reprint";
            this.btnOrderReprint.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnOrderReprint.TextEffectSize = 1F;
            this.btnOrderReprint.TextFadeCycle = ((Int16)(-1));
            this.btnOrderReprint.TextFadeSpeed = ((Int16)(10));
            this.btnOrderReprint.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOrderReprint.UseVisualStyleBackColor = false;
            this.btnOrderReprint.Click += new System.EventHandler(this.btnOrderReprint_Click);
            // 
            // btnOrderRepeat
            // 
            this.btnOrderRepeat.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnOrderRepeat.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOrderRepeat.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnOrderRepeat.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnOrderRepeat.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderRepeat.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOrderRepeat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOrderRepeat.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnOrderRepeat.Depth = ((Int16)(2));
            this.btnOrderRepeat.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnOrderRepeat.DropDownPicture = null;
            this.btnOrderRepeat.DropDownWidth = ((Int16)(18));
            this.btnOrderRepeat.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnOrderRepeat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderRepeat.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOrderRepeat.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOrderRepeat.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOrderRepeat.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnOrderRepeat.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOrderRepeat.Image = null;
            this.btnOrderRepeat.ImageDisabled = null;
            this.btnOrderRepeat.ImageDown = null;
            this.btnOrderRepeat.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnOrderRepeat.ImageFocus = null;
            this.btnOrderRepeat.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOrderRepeat.ImageOver = null;
            this.btnOrderRepeat.Location = new System.Drawing.Point(238, 23);
            this.btnOrderRepeat.Name = "btnOrderRepeat";
            this.btnOrderRepeat.ShowFocus = false;
            this.btnOrderRepeat.Size = new System.Drawing.Size(70, 50);
            this.btnOrderRepeat.TabIndex = 35;
            this.btnOrderRepeat.Text = "Repeat";
            this.btnOrderRepeat.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnOrderRepeat.TextEffectSize = 1F;
            this.btnOrderRepeat.TextFadeCycle = ((Int16)(-1));
            this.btnOrderRepeat.TextFadeSpeed = ((Int16)(10));
            this.btnOrderRepeat.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOrderRepeat.UseVisualStyleBackColor = false;
            this.btnOrderRepeat.Click += new System.EventHandler(this.btnOrderRepeat_Click);
            // 
            // gbItem
            // 
            this.gbItem.Controls.Add(this.btnOpenItem);
            this.gbItem.Controls.Add(this.btnDiscountItem);
            this.gbItem.Controls.Add(this.btnItemChangeServer);
            this.gbItem.Controls.Add(this.btnItemChangeUser);
            this.gbItem.Controls.Add(this.btnItemMoveItem);
            this.gbItem.Controls.Add(this.btnItemRegen);
            this.gbItem.Controls.Add(this.btnItemMarkSent);
            this.gbItem.Controls.Add(this.btnItemHoldTime);
            this.gbItem.Controls.Add(this.btnItemReprint);
            this.gbItem.Controls.Add(this.btnItemRepeat);
            this.gbItem.Controls.Add(this.btnHold);
            this.gbItem.Controls.Add(this.btnModifier);
            this.gbItem.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.gbItem.Location = new System.Drawing.Point(12, 4);
            this.gbItem.Name = "gbItem";
            this.gbItem.Size = new System.Drawing.Size(600, 310);
            this.gbItem.TabIndex = 0;
            this.gbItem.TabStop = false;
            this.gbItem.Text = "Item Instruction";
            this.gbItem.Enter += new System.EventHandler(this.gbItem_Enter);
            // 
            // btnOpenItem
            // 
            this.btnOpenItem.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnOpenItem.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOpenItem.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnOpenItem.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnOpenItem.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOpenItem.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOpenItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOpenItem.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnOpenItem.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Chrome;
            this.btnOpenItem.Depth = ((Int16)(2));
            this.btnOpenItem.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnOpenItem.DropDownPicture = null;
            this.btnOpenItem.DropDownWidth = ((Int16)(18));
            this.btnOpenItem.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnOpenItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOpenItem.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOpenItem.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOpenItem.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOpenItem.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnOpenItem.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOpenItem.Image = null;
            this.btnOpenItem.ImageDisabled = null;
            this.btnOpenItem.ImageDown = null;
            this.btnOpenItem.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnOpenItem.ImageFocus = null;
            this.btnOpenItem.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOpenItem.ImageOver = null;
            this.btnOpenItem.Location = new System.Drawing.Point(314, 20);
            this.btnOpenItem.Name = "btnOpenItem";
            this.btnOpenItem.ShowFocus = false;
            this.btnOpenItem.Size = new System.Drawing.Size(70, 50);
            this.btnOpenItem.TabIndex = 46;
            this.btnOpenItem.Text = "Open Item";
            this.btnOpenItem.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnOpenItem.TextEffectSize = 1F;
            this.btnOpenItem.TextFadeCycle = ((Int16)(-1));
            this.btnOpenItem.TextFadeSpeed = ((Int16)(10));
            this.btnOpenItem.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOpenItem.UseVisualStyleBackColor = false;
            this.btnOpenItem.Click += new System.EventHandler(this.btnOpenItem_Click);
            // 
            // btnDiscountItem
            // 
            this.btnDiscountItem.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnDiscountItem.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnDiscountItem.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnDiscountItem.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnDiscountItem.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnDiscountItem.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnDiscountItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDiscountItem.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnDiscountItem.Depth = ((Int16)(2));
            this.btnDiscountItem.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnDiscountItem.DropDownPicture = null;
            this.btnDiscountItem.DropDownWidth = ((Int16)(18));
            this.btnDiscountItem.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnDiscountItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDiscountItem.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnDiscountItem.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnDiscountItem.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnDiscountItem.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnDiscountItem.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnDiscountItem.Image = null;
            this.btnDiscountItem.ImageDisabled = null;
            this.btnDiscountItem.ImageDown = null;
            this.btnDiscountItem.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnDiscountItem.ImageFocus = null;
            this.btnDiscountItem.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnDiscountItem.ImageOver = null;
            this.btnDiscountItem.Location = new System.Drawing.Point(10, 180);
            this.btnDiscountItem.Name = "btnDiscountItem";
            this.btnDiscountItem.ShowFocus = false;
            this.btnDiscountItem.Size = new System.Drawing.Size(70, 60);
            this.btnDiscountItem.TabIndex = 47;
            this.btnDiscountItem.Text = "Discount Item";
            this.btnDiscountItem.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnDiscountItem.TextEffectSize = 1F;
            this.btnDiscountItem.TextFadeCycle = ((Int16)(-1));
            this.btnDiscountItem.TextFadeSpeed = ((Int16)(10));
            this.btnDiscountItem.TextOffset = new System.Drawing.Point(0, 0);
            this.btnDiscountItem.UseVisualStyleBackColor = false;
            this.btnDiscountItem.Click += new System.EventHandler(this.btnDiscountItem_Click);
            // 
            // btnItemChangeServer
            // 
            this.btnItemChangeServer.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnItemChangeServer.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnItemChangeServer.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnItemChangeServer.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnItemChangeServer.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnItemChangeServer.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnItemChangeServer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnItemChangeServer.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnItemChangeServer.Depth = ((Int16)(2));
            this.btnItemChangeServer.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnItemChangeServer.DropDownPicture = null;
            this.btnItemChangeServer.DropDownWidth = ((Int16)(18));
            this.btnItemChangeServer.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnItemChangeServer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnItemChangeServer.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnItemChangeServer.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnItemChangeServer.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnItemChangeServer.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnItemChangeServer.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnItemChangeServer.Image = null;
            this.btnItemChangeServer.ImageDisabled = null;
            this.btnItemChangeServer.ImageDown = null;
            this.btnItemChangeServer.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnItemChangeServer.ImageFocus = null;
            this.btnItemChangeServer.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnItemChangeServer.ImageOver = null;
            this.btnItemChangeServer.Location = new System.Drawing.Point(162, 78);
            this.btnItemChangeServer.Name = "btnItemChangeServer";
            this.btnItemChangeServer.ShowFocus = false;
            this.btnItemChangeServer.Size = new System.Drawing.Size(70, 50);
            this.btnItemChangeServer.TabIndex = 46;
            this.btnItemChangeServer.Text = "Change Server";
            this.btnItemChangeServer.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnItemChangeServer.TextEffectSize = 1F;
            this.btnItemChangeServer.TextFadeCycle = ((Int16)(-1));
            this.btnItemChangeServer.TextFadeSpeed = ((Int16)(10));
            this.btnItemChangeServer.TextOffset = new System.Drawing.Point(0, 0);
            this.btnItemChangeServer.UseVisualStyleBackColor = false;
            this.btnItemChangeServer.Click += new System.EventHandler(this.btnItemChangeServer_Click);
            // 
            // btnItemChangeUser
            // 
            this.btnItemChangeUser.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnItemChangeUser.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnItemChangeUser.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnItemChangeUser.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnItemChangeUser.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnItemChangeUser.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnItemChangeUser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnItemChangeUser.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnItemChangeUser.Depth = ((Int16)(2));
            this.btnItemChangeUser.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnItemChangeUser.DropDownPicture = null;
            this.btnItemChangeUser.DropDownWidth = ((Int16)(18));
            this.btnItemChangeUser.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnItemChangeUser.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnItemChangeUser.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnItemChangeUser.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnItemChangeUser.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnItemChangeUser.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnItemChangeUser.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnItemChangeUser.Image = null;
            this.btnItemChangeUser.ImageDisabled = null;
            this.btnItemChangeUser.ImageDown = null;
            this.btnItemChangeUser.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnItemChangeUser.ImageFocus = null;
            this.btnItemChangeUser.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnItemChangeUser.ImageOver = null;
            this.btnItemChangeUser.Location = new System.Drawing.Point(86, 78);
            this.btnItemChangeUser.Name = "btnItemChangeUser";
            this.btnItemChangeUser.ShowFocus = false;
            this.btnItemChangeUser.Size = new System.Drawing.Size(70, 50);
            this.btnItemChangeUser.TabIndex = 45;
            this.btnItemChangeUser.Text = "Change User";
            this.btnItemChangeUser.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnItemChangeUser.TextEffectSize = 1F;
            this.btnItemChangeUser.TextFadeCycle = ((Int16)(-1));
            this.btnItemChangeUser.TextFadeSpeed = ((Int16)(10));
            this.btnItemChangeUser.TextOffset = new System.Drawing.Point(0, 0);
            this.btnItemChangeUser.UseVisualStyleBackColor = false;
            this.btnItemChangeUser.Click += new System.EventHandler(this.btnItemChangeUser_Click);
            // 
            // btnItemMoveItem
            // 
            this.btnItemMoveItem.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnItemMoveItem.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnItemMoveItem.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnItemMoveItem.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnItemMoveItem.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnItemMoveItem.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnItemMoveItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnItemMoveItem.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnItemMoveItem.Depth = ((Int16)(2));
            this.btnItemMoveItem.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnItemMoveItem.DropDownPicture = null;
            this.btnItemMoveItem.DropDownWidth = ((Int16)(18));
            this.btnItemMoveItem.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnItemMoveItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnItemMoveItem.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnItemMoveItem.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnItemMoveItem.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnItemMoveItem.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnItemMoveItem.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnItemMoveItem.Image = null;
            this.btnItemMoveItem.ImageDisabled = null;
            this.btnItemMoveItem.ImageDown = null;
            this.btnItemMoveItem.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnItemMoveItem.ImageFocus = null;
            this.btnItemMoveItem.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnItemMoveItem.ImageOver = null;
            this.btnItemMoveItem.Location = new System.Drawing.Point(468, 20);
            this.btnItemMoveItem.Name = "btnItemMoveItem";
            this.btnItemMoveItem.ShowFocus = false;
            this.btnItemMoveItem.Size = new System.Drawing.Size(70, 50);
            this.btnItemMoveItem.TabIndex = 32;
            this.btnItemMoveItem.Text = "Move Item";
            this.btnItemMoveItem.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnItemMoveItem.TextEffectSize = 1F;
            this.btnItemMoveItem.TextFadeCycle = ((Int16)(-1));
            this.btnItemMoveItem.TextFadeSpeed = ((Int16)(10));
            this.btnItemMoveItem.TextOffset = new System.Drawing.Point(0, 0);
            this.btnItemMoveItem.UseVisualStyleBackColor = false;
            this.btnItemMoveItem.Click += new System.EventHandler(this.btnItemMoveItem_Click);
            // 
            // btnItemRegen
            // 
            this.btnItemRegen.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnItemRegen.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnItemRegen.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnItemRegen.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnItemRegen.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnItemRegen.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnItemRegen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnItemRegen.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnItemRegen.Depth = ((Int16)(2));
            this.btnItemRegen.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnItemRegen.DropDownPicture = null;
            this.btnItemRegen.DropDownWidth = ((Int16)(18));
            this.btnItemRegen.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnItemRegen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnItemRegen.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnItemRegen.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnItemRegen.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnItemRegen.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnItemRegen.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnItemRegen.Image = null;
            this.btnItemRegen.ImageDisabled = null;
            this.btnItemRegen.ImageDown = null;
            this.btnItemRegen.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnItemRegen.ImageFocus = null;
            this.btnItemRegen.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnItemRegen.ImageOver = null;
            this.btnItemRegen.Location = new System.Drawing.Point(392, 20);
            this.btnItemRegen.Name = "btnItemRegen";
            this.btnItemRegen.ShowFocus = false;
            this.btnItemRegen.Size = new System.Drawing.Size(70, 50);
            this.btnItemRegen.TabIndex = 28;
            this.btnItemRegen.Text = "Regen";
            this.btnItemRegen.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnItemRegen.TextEffectSize = 1F;
            this.btnItemRegen.TextFadeCycle = ((Int16)(-1));
            this.btnItemRegen.TextFadeSpeed = ((Int16)(10));
            this.btnItemRegen.TextOffset = new System.Drawing.Point(0, 0);
            this.btnItemRegen.UseVisualStyleBackColor = false;
            this.btnItemRegen.Click += new System.EventHandler(this.btnItemRegen_Click);
            // 
            // btnItemMarkSent
            // 
            this.btnItemMarkSent.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnItemMarkSent.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnItemMarkSent.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnItemMarkSent.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnItemMarkSent.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnItemMarkSent.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnItemMarkSent.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnItemMarkSent.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnItemMarkSent.Depth = ((Int16)(2));
            this.btnItemMarkSent.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnItemMarkSent.DropDownPicture = null;
            this.btnItemMarkSent.DropDownWidth = ((Int16)(18));
            this.btnItemMarkSent.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnItemMarkSent.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnItemMarkSent.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnItemMarkSent.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnItemMarkSent.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnItemMarkSent.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnItemMarkSent.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnItemMarkSent.Image = null;
            this.btnItemMarkSent.ImageDisabled = null;
            this.btnItemMarkSent.ImageDown = null;
            this.btnItemMarkSent.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnItemMarkSent.ImageFocus = null;
            this.btnItemMarkSent.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnItemMarkSent.ImageOver = null;
            this.btnItemMarkSent.Location = new System.Drawing.Point(86, 20);
            this.btnItemMarkSent.Name = "btnItemMarkSent";
            this.btnItemMarkSent.ShowFocus = false;
            this.btnItemMarkSent.Size = new System.Drawing.Size(70, 50);
            this.btnItemMarkSent.TabIndex = 26;
            this.btnItemMarkSent.Text = "Mark Sent";
            this.btnItemMarkSent.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnItemMarkSent.TextEffectSize = 1F;
            this.btnItemMarkSent.TextFadeCycle = ((Int16)(-1));
            this.btnItemMarkSent.TextFadeSpeed = ((Int16)(10));
            this.btnItemMarkSent.TextOffset = new System.Drawing.Point(0, 0);
            this.btnItemMarkSent.UseVisualStyleBackColor = false;
            this.btnItemMarkSent.Click += new System.EventHandler(this.btnItemMarkSent_Click);
            // 
            // btnItemHoldTime
            // 
            this.btnItemHoldTime.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnItemHoldTime.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnItemHoldTime.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnItemHoldTime.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnItemHoldTime.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnItemHoldTime.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnItemHoldTime.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnItemHoldTime.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnItemHoldTime.Depth = ((Int16)(2));
            this.btnItemHoldTime.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnItemHoldTime.DropDownPicture = null;
            this.btnItemHoldTime.DropDownWidth = ((Int16)(18));
            this.btnItemHoldTime.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnItemHoldTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnItemHoldTime.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnItemHoldTime.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnItemHoldTime.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnItemHoldTime.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnItemHoldTime.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnItemHoldTime.Image = null;
            this.btnItemHoldTime.ImageDisabled = null;
            this.btnItemHoldTime.ImageDown = null;
            this.btnItemHoldTime.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnItemHoldTime.ImageFocus = null;
            this.btnItemHoldTime.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnItemHoldTime.ImageOver = null;
            this.btnItemHoldTime.Location = new System.Drawing.Point(238, 20);
            this.btnItemHoldTime.Name = "btnItemHoldTime";
            this.btnItemHoldTime.ShowFocus = false;
            this.btnItemHoldTime.Size = new System.Drawing.Size(70, 50);
            this.btnItemHoldTime.TabIndex = 27;
            this.btnItemHoldTime.Text = "Hold Time";
            this.btnItemHoldTime.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnItemHoldTime.TextEffectSize = 1F;
            this.btnItemHoldTime.TextFadeCycle = ((Int16)(-1));
            this.btnItemHoldTime.TextFadeSpeed = ((Int16)(10));
            this.btnItemHoldTime.TextOffset = new System.Drawing.Point(0, 0);
            this.btnItemHoldTime.UseVisualStyleBackColor = false;
            this.btnItemHoldTime.Click += new System.EventHandler(this.btnItemHoldTime_Click);
            // 
            // btnItemReprint
            // 
            this.btnItemReprint.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnItemReprint.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnItemReprint.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnItemReprint.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnItemReprint.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnItemReprint.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnItemReprint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnItemReprint.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnItemReprint.Depth = ((Int16)(2));
            this.btnItemReprint.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnItemReprint.DropDownPicture = null;
            this.btnItemReprint.DropDownWidth = ((Int16)(18));
            this.btnItemReprint.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnItemReprint.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnItemReprint.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnItemReprint.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnItemReprint.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnItemReprint.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnItemReprint.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnItemReprint.Image = null;
            this.btnItemReprint.ImageDisabled = null;
            this.btnItemReprint.ImageDown = null;
            this.btnItemReprint.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnItemReprint.ImageFocus = null;
            this.btnItemReprint.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnItemReprint.ImageOver = null;
            this.btnItemReprint.Location = new System.Drawing.Point(10, 20);
            this.btnItemReprint.Name = "btnItemReprint";
            this.btnItemReprint.ShowFocus = false;
            this.btnItemReprint.Size = new System.Drawing.Size(70, 50);
            this.btnItemReprint.TabIndex = 29;
            this.btnItemReprint.Text = "Reprint";
            this.btnItemReprint.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnItemReprint.TextEffectSize = 1F;
            this.btnItemReprint.TextFadeCycle = ((Int16)(-1));
            this.btnItemReprint.TextFadeSpeed = ((Int16)(10));
            this.btnItemReprint.TextOffset = new System.Drawing.Point(0, 0);
            this.btnItemReprint.UseVisualStyleBackColor = false;
            this.btnItemReprint.Click += new System.EventHandler(this.btnItemReprint_Click);
            // 
            // btnItemRepeat
            // 
            this.btnItemRepeat.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnItemRepeat.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnItemRepeat.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnItemRepeat.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnItemRepeat.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnItemRepeat.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnItemRepeat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnItemRepeat.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnItemRepeat.Depth = ((Int16)(2));
            this.btnItemRepeat.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnItemRepeat.DropDownPicture = null;
            this.btnItemRepeat.DropDownWidth = ((Int16)(18));
            this.btnItemRepeat.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnItemRepeat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnItemRepeat.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnItemRepeat.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnItemRepeat.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnItemRepeat.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnItemRepeat.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnItemRepeat.Image = null;
            this.btnItemRepeat.ImageDisabled = null;
            this.btnItemRepeat.ImageDown = null;
            this.btnItemRepeat.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnItemRepeat.ImageFocus = null;
            this.btnItemRepeat.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnItemRepeat.ImageOver = null;
            this.btnItemRepeat.Location = new System.Drawing.Point(162, 20);
            this.btnItemRepeat.Name = "btnItemRepeat";
            this.btnItemRepeat.ShowFocus = false;
            this.btnItemRepeat.Size = new System.Drawing.Size(70, 50);
            this.btnItemRepeat.TabIndex = 31;
            this.btnItemRepeat.Text = "Repeat";
            this.btnItemRepeat.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnItemRepeat.TextEffectSize = 1F;
            this.btnItemRepeat.TextFadeCycle = ((Int16)(-1));
            this.btnItemRepeat.TextFadeSpeed = ((Int16)(10));
            this.btnItemRepeat.TextOffset = new System.Drawing.Point(0, 0);
            this.btnItemRepeat.UseVisualStyleBackColor = false;
            this.btnItemRepeat.Click += new System.EventHandler(this.btnItemRepeat_Click);
            // 
            // btnManage
            // 
            this.btnManage.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.btnManage.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnManage.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnManage.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnManage.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnManage.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnManage.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnManage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnManage.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnManage.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Chrome;
            this.btnManage.Depth = ((Int16)(2));
            this.btnManage.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnManage.DropDownPicture = null;
            this.btnManage.DropDownWidth = ((Int16)(18));
            this.btnManage.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnManage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnManage.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnManage.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnManage.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnManage.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnManage.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnManage.Image = null;
            this.btnManage.ImageDisabled = null;
            this.btnManage.ImageDown = null;
            this.btnManage.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnManage.ImageFocus = null;
            this.btnManage.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnManage.ImageOver = null;
            this.btnManage.Location = new System.Drawing.Point(861, 8);
            this.btnManage.Name = "btnManage";
            this.btnManage.ShowFocus = false;
            this.btnManage.Size = new System.Drawing.Size(70, 49);
            this.btnManage.TabIndex = 45;
            this.btnManage.Text = "Manage";
            this.btnManage.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnManage.TextEffectSize = 1F;
            this.btnManage.TextFadeCycle = ((Int16)(-1));
            this.btnManage.TextFadeSpeed = ((Int16)(10));
            this.btnManage.TextOffset = new System.Drawing.Point(0, 0);
            this.btnManage.UseVisualStyleBackColor = false;
            this.btnManage.Click += new System.EventHandler(this.btnManage_Click);
            // 
            // btnQuickOrder
            // 
            this.btnQuickOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.btnQuickOrder.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnQuickOrder.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnQuickOrder.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnQuickOrder.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnQuickOrder.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnQuickOrder.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnQuickOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnQuickOrder.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnQuickOrder.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Chrome;
            this.btnQuickOrder.Depth = ((Int16)(2));
            this.btnQuickOrder.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnQuickOrder.DropDownPicture = null;
            this.btnQuickOrder.DropDownWidth = ((Int16)(18));
            this.btnQuickOrder.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnQuickOrder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnQuickOrder.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnQuickOrder.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnQuickOrder.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnQuickOrder.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnQuickOrder.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnQuickOrder.Image = null;
            this.btnQuickOrder.ImageDisabled = null;
            this.btnQuickOrder.ImageDown = null;
            this.btnQuickOrder.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnQuickOrder.ImageFocus = null;
            this.btnQuickOrder.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnQuickOrder.ImageOver = null;
            this.btnQuickOrder.Location = new System.Drawing.Point(485, 8);
            this.btnQuickOrder.Name = "btnQuickOrder";
            this.btnQuickOrder.ShowFocus = false;
            this.btnQuickOrder.Size = new System.Drawing.Size(70, 49);
            this.btnQuickOrder.TabIndex = 57;
            this.btnQuickOrder.Text = "Quick Order";
            this.btnQuickOrder.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnQuickOrder.TextEffectSize = 1F;
            this.btnQuickOrder.TextFadeCycle = ((Int16)(-1));
            this.btnQuickOrder.TextFadeSpeed = ((Int16)(10));
            this.btnQuickOrder.TextOffset = new System.Drawing.Point(0, 0);
            this.btnQuickOrder.UseVisualStyleBackColor = false;
            this.btnQuickOrder.Click += new System.EventHandler(this.btnQuickOrder_Click);
            // 
            // btnTakeOut
            // 
            this.btnTakeOut.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.btnTakeOut.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnTakeOut.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnTakeOut.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnTakeOut.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnTakeOut.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnTakeOut.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnTakeOut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnTakeOut.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnTakeOut.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Chrome;
            this.btnTakeOut.Depth = ((Int16)(2));
            this.btnTakeOut.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnTakeOut.DropDownPicture = null;
            this.btnTakeOut.DropDownWidth = ((Int16)(18));
            this.btnTakeOut.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnTakeOut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnTakeOut.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnTakeOut.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnTakeOut.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnTakeOut.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnTakeOut.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnTakeOut.Image = null;
            this.btnTakeOut.ImageDisabled = null;
            this.btnTakeOut.ImageDown = null;
            this.btnTakeOut.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnTakeOut.ImageFocus = null;
            this.btnTakeOut.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnTakeOut.ImageOver = null;
            this.btnTakeOut.Location = new System.Drawing.Point(327, 9);
            this.btnTakeOut.Name = "btnTakeOut";
            this.btnTakeOut.ShowFocus = false;
            this.btnTakeOut.Size = new System.Drawing.Size(70, 49);
            this.btnTakeOut.TabIndex = 59;
            this.btnTakeOut.Text = "打包带走";
            this.btnTakeOut.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnTakeOut.TextEffectSize = 1F;
            this.btnTakeOut.TextFadeCycle = ((Int16)(-1));
            this.btnTakeOut.TextFadeSpeed = ((Int16)(10));
            this.btnTakeOut.TextOffset = new System.Drawing.Point(0, 0);
            this.btnTakeOut.UseVisualStyleBackColor = false;
            this.btnTakeOut.Click += new System.EventHandler(this.btnTakeOut_Click);
            // 
            // btnOther
            // 
            this.btnOther.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.btnOther.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnOther.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOther.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnOther.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnOther.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOther.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOther.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOther.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnOther.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Chrome;
            this.btnOther.Depth = ((Int16)(2));
            this.btnOther.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnOther.DropDownPicture = null;
            this.btnOther.DropDownWidth = ((Int16)(18));
            this.btnOther.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnOther.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOther.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOther.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOther.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOther.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnOther.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOther.Image = null;
            this.btnOther.ImageDisabled = null;
            this.btnOther.ImageDown = null;
            this.btnOther.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnOther.ImageFocus = null;
            this.btnOther.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOther.ImageOver = null;
            this.btnOther.Location = new System.Drawing.Point(784, 8);
            this.btnOther.Name = "btnOther";
            this.btnOther.ShowFocus = false;
            this.btnOther.Size = new System.Drawing.Size(70, 49);
            this.btnOther.TabIndex = 60;
            this.btnOther.Text = "Other";
            this.btnOther.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnOther.TextEffectSize = 1F;
            this.btnOther.TextFadeCycle = ((Int16)(-1));
            this.btnOther.TextFadeSpeed = ((Int16)(10));
            this.btnOther.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOther.UseVisualStyleBackColor = false;
            this.btnOther.Click += new System.EventHandler(this.btnOther_Click);
            // 
            // pnlQO
            // 
            this.pnlQO.Location = new System.Drawing.Point(1014, 151);
            this.pnlQO.Name = "pnlQO";
            this.pnlQO.Size = new System.Drawing.Size(623, 655);
            this.pnlQO.TabIndex = 61;
            // 
            // btnOption
            // 
            this.btnOption.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.btnOption.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnOption.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOption.BackColorDisabled = System.Drawing.Color.PaleGoldenrod;
            this.btnOption.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnOption.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOption.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnOption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOption.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnOption.Depth = ((Int16)(2));
            this.btnOption.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnOption.DropDownPicture = null;
            this.btnOption.DropDownWidth = ((Int16)(18));
            this.btnOption.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnOption.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOption.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOption.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOption.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOption.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnOption.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOption.Image = null;
            this.btnOption.ImageDisabled = null;
            this.btnOption.ImageDown = null;
            this.btnOption.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnOption.ImageFocus = null;
            this.btnOption.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOption.ImageOver = null;
            this.btnOption.Location = new System.Drawing.Point(86, 9);
            this.btnOption.Name = "btnOption";
            this.btnOption.ShowFocus = false;
            this.btnOption.Size = new System.Drawing.Size(70, 49);
            this.btnOption.TabIndex = 62;
            this.btnOption.Text = "Option";
            this.btnOption.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnOption.TextEffectSize = 1F;
            this.btnOption.TextFadeCycle = ((Int16)(-1));
            this.btnOption.TextFadeSpeed = ((Int16)(10));
            this.btnOption.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOption.UseVisualStyleBackColor = false;
            this.btnOption.Click += new System.EventHandler(this.btnOption_Click);
            // 
            // posNumberPad
            // 
            this.posNumberPad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.posNumberPad.Location = new System.Drawing.Point(941, 85);
            this.posNumberPad.Name = "posNumberPad";
            this.posNumberPad.Size = new System.Drawing.Size(70, 632);
            this.posNumberPad.TabIndex = 40;
            // 
            // btnOrderNumber
            // 
            this.btnOrderNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOrderNumber.Location = new System.Drawing.Point(1, 5);
            this.btnOrderNumber.Name = "btnOrderNumber";
            this.btnOrderNumber.Size = new System.Drawing.Size(190, 42);
            this.btnOrderNumber.TabIndex = 0;
            this.btnOrderNumber.Text = "牌号";
            this.btnOrderNumber.UseVisualStyleBackColor = true;
            this.btnOrderNumber.Click += new System.EventHandler(this.btnOrderNumber_Click);
            // 
            // btnTableNumber
            // 
            this.btnTableNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTableNumber.Location = new System.Drawing.Point(190, 5);
            this.btnTableNumber.Name = "btnTableNumber";
            this.btnTableNumber.Size = new System.Drawing.Size(190, 42);
            this.btnTableNumber.TabIndex = 0;
            this.btnTableNumber.Text = "台号";
            this.btnTableNumber.UseVisualStyleBackColor = true;
            this.btnTableNumber.Click += new System.EventHandler(this.btnTableNumber_Click);
            // 
            // LblTableTotal
            // 
            this.LblTableTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblTableTotal.Location = new System.Drawing.Point(3, 48);
            this.LblTableTotal.Name = "LblTableTotal";
            this.LblTableTotal.Size = new System.Drawing.Size(377, 27);
            this.LblTableTotal.TabIndex = 70;
            this.LblTableTotal.Text = "正在就餐台数:";
            this.LblTableTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnHoldNext
            // 
            this.btnHoldNext.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.btnHoldNext.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnHoldNext.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnHoldNext.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnHoldNext.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnHoldNext.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnHoldNext.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnHoldNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnHoldNext.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnHoldNext.Depth = ((Int16)(2));
            this.btnHoldNext.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnHoldNext.DropDownPicture = null;
            this.btnHoldNext.DropDownWidth = ((Int16)(18));
            this.btnHoldNext.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnHoldNext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnHoldNext.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnHoldNext.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnHoldNext.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnHoldNext.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnHoldNext.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnHoldNext.Image = null;
            this.btnHoldNext.ImageDisabled = null;
            this.btnHoldNext.ImageDown = null;
            this.btnHoldNext.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnHoldNext.ImageFocus = null;
            this.btnHoldNext.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnHoldNext.ImageOver = null;
            this.btnHoldNext.Location = new System.Drawing.Point(4, 9);
            this.btnHoldNext.Name = "btnHoldNext";
            this.btnHoldNext.ShowFocus = false;
            this.btnHoldNext.Size = new System.Drawing.Size(70, 49);
            this.btnHoldNext.TabIndex = 71;
            this.btnHoldNext.Text = "插队挂起";
            this.btnHoldNext.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnHoldNext.TextEffectSize = 1F;
            this.btnHoldNext.TextFadeCycle = ((Int16)(-1));
            this.btnHoldNext.TextFadeSpeed = ((Int16)(10));
            this.btnHoldNext.TextOffset = new System.Drawing.Point(0, 0);
            this.btnHoldNext.UseVisualStyleBackColor = false;
            this.btnHoldNext.Click += new System.EventHandler(this.btnHoldNext_Click);
            // 
            // btnBarExit
            // 
            this.btnBarExit.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.btnBarExit.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnBarExit.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnBarExit.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnBarExit.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnBarExit.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnBarExit.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnBarExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBarExit.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnBarExit.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Chrome;
            this.btnBarExit.Depth = ((Int16)(2));
            this.btnBarExit.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnBarExit.DropDownPicture = null;
            this.btnBarExit.DropDownWidth = ((Int16)(18));
            this.btnBarExit.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnBarExit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnBarExit.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnBarExit.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnBarExit.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnBarExit.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnBarExit.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnBarExit.Image = null;
            this.btnBarExit.ImageDisabled = null;
            this.btnBarExit.ImageDown = null;
            this.btnBarExit.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnBarExit.ImageFocus = null;
            this.btnBarExit.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnBarExit.ImageOver = null;
            this.btnBarExit.Location = new System.Drawing.Point(949, 9);
            this.btnBarExit.Name = "btnBarExit";
            this.btnBarExit.ShowFocus = false;
            this.btnBarExit.Size = new System.Drawing.Size(70, 49);
            this.btnBarExit.TabIndex = 72;
            this.btnBarExit.Text = "Exit";
            this.btnBarExit.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnBarExit.TextEffectSize = 1F;
            this.btnBarExit.TextFadeCycle = ((Int16)(-1));
            this.btnBarExit.TextFadeSpeed = ((Int16)(10));
            this.btnBarExit.TextOffset = new System.Drawing.Point(0, 0);
            this.btnBarExit.UseVisualStyleBackColor = false;
            this.btnBarExit.Click += new System.EventHandler(this.btnBarExit_Click);
            // 
            // LblPrinterStatus
            // 
            this.LblPrinterStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.LblPrinterStatus.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 11);
            this.LblPrinterStatus.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.LblPrinterStatus.Image = ((System.Drawing.Image)(resources.GetObject("LblPrinterStatus.Image")));
            this.LblPrinterStatus.Location = new System.Drawing.Point(459, 737);
            this.LblPrinterStatus.Name = "LblPrinterStatus";
            this.LblPrinterStatus.Size = new System.Drawing.Size(96, 29);
            this.LblPrinterStatus.TabIndex = 74;
            this.LblPrinterStatus.Text = "9/99";
            this.LblPrinterStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDelivery
            // 
            this.btnDelivery.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.btnDelivery.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VBButton;
            this.btnDelivery.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnDelivery.BackColorDisabled = System.Drawing.Color.FromArgb(((Byte)(173)), ((Byte)(209)), ((Byte)(255)));
            this.btnDelivery.BackColorDown = System.Drawing.Color.FromArgb(((Byte)(152)), ((Byte)(209)), ((Byte)(239)));
            this.btnDelivery.BackColorFocus = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnDelivery.BackColorOver = System.Drawing.Color.FromArgb(((Byte)(190)), ((Byte)(230)), ((Byte)(253)));
            this.btnDelivery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDelivery.BorderColor = System.Drawing.Color.FromArgb(((Byte)(81)), ((Byte)(127)), ((Byte)(187)));
            this.btnDelivery.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Chrome;
            this.btnDelivery.Depth = ((Int16)(2));
            this.btnDelivery.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnDelivery.DropDownPicture = null;
            this.btnDelivery.DropDownWidth = ((Int16)(18));
            this.btnDelivery.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.btnDelivery.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDelivery.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnDelivery.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnDelivery.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnDelivery.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnDelivery.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnDelivery.Image = null;
            this.btnDelivery.ImageDisabled = null;
            this.btnDelivery.ImageDown = null;
            this.btnDelivery.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnDelivery.ImageFocus = null;
            this.btnDelivery.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnDelivery.ImageOver = null;
            this.btnDelivery.Location = new System.Drawing.Point(406, 9);
            this.btnDelivery.Name = "btnDelivery";
            this.btnDelivery.ShowFocus = false;
            this.btnDelivery.Size = new System.Drawing.Size(70, 49);
            this.btnDelivery.TabIndex = 75;
            this.btnDelivery.Text = "预订外送";
            this.btnDelivery.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnDelivery.TextEffectSize = 1F;
            this.btnDelivery.TextFadeCycle = ((Int16)(-1));
            this.btnDelivery.TextFadeSpeed = ((Int16)(10));
            this.btnDelivery.TextOffset = new System.Drawing.Point(0, 0);
            this.btnDelivery.UseVisualStyleBackColor = false;
            this.btnDelivery.Click += new System.EventHandler(this.btnDelivery_Click);
            // 
            // pnlShowOrder
            // 
            this.pnlShowOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlShowOrder.BackColor = System.Drawing.Color.Transparent;
            this.pnlShowOrder.Controls.Add(this.btnTableNumber);
            this.pnlShowOrder.Controls.Add(this.pnlTotal);
            this.pnlShowOrder.Controls.Add(this.LblTableTotal);
            this.pnlShowOrder.Controls.Add(this.btnOrderNumber);
            this.pnlShowOrder.Controls.Add(this.pnlOrder);
            this.pnlShowOrder.Location = new System.Drawing.Point(8, 75);
            this.pnlShowOrder.Name = "pnlShowOrder";
            this.pnlShowOrder.Size = new System.Drawing.Size(389, 662);
            this.pnlShowOrder.TabIndex = 76;
            // 
            // POSFormQuickMeal
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.ControlBox = false;
            this.Controls.Add(this.pnlShowOrder);
            this.Controls.Add(this.btnDelivery);
            this.Controls.Add(this.LblPrinterStatus);
            this.Controls.Add(this.btnBarExit);
            this.Controls.Add(this.btnHoldNext);
            this.Controls.Add(this.btnOption);
            this.Controls.Add(this.pnlQO);
            this.Controls.Add(this.btnOther);
            this.Controls.Add(this.btnTakeOut);
            this.Controls.Add(this.btnQuickOrder);
            this.Controls.Add(this.btnEditItemQty);
            this.Controls.Add(this.btnManage);
            this.Controls.Add(this.pnlOther);
            this.Controls.Add(this.posNumberPad);
            this.Controls.Add(this.lblNowTime);
            this.Controls.Add(this.lblOrderTime);
            this.Controls.Add(this.btnSendOrder);
            this.Controls.Add(this.btnDeleteItem);
            this.Controls.Add(this.lblTerminalName);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.pnlProduct);
            this.Controls.Add(this.pnlCategory);
            this.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "POSFormQuickMeal";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "示例餐厅";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.POS_Load);
            this.pnlOrder.ResumeLayout(false);
            this.pnlOrderNum.ResumeLayout(false);
            this.pnlTotal.ResumeLayout(false);
            this.pnlOther.ResumeLayout(false);
            this.gbOrder.ResumeLayout(false);
            this.gbItem.ResumeLayout(false);
            this.pnlShowOrder.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}		
	}
}
